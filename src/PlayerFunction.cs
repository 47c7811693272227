/*
 * SaveLoadFile keeps a PlayerData as JSON text in one fixed file under
 * Application.persistentDataPath, and each save overwrites the file.
 */
using UnityEngine;
using System.IO;

public static class SaveLoadFile
{
    private const string FILENAME = "/Molamola.sav";
    
    public static void Save(PlayerData steamCloudPrefs)
    {
        string json = JsonUtility.ToJson(steamCloudPrefs);
        File.WriteAllText(Application.persistentDataPath + FILENAME, json);
    }

    /// <summary>
    /// Returns null when the file is absent or when JsonUtility throws ArgumentException on
    /// unreadable JSON; other read errors are not caught here.
    /// </summary>
    public static PlayerData Load()
    {
        if (File.Exists(Application.persistentDataPath + FILENAME))
        {
            try
            {
                PlayerData steamCloudPrefs = JsonUtility.FromJson<PlayerData>(File.ReadAllText(Application.persistentDataPath + FILENAME));
                return steamCloudPrefs;
            }
            catch (System.ArgumentException)
            {
                return null;
            }
        }
        return null;
    }
    
}


public class SLTest : MonoBehaviour
{
    void Start()
    {

        SaveLoadSystem.SaveLoadUtility utility = new SaveLoadSystem.SaveLoadUtility("Datas/rpgData.txt");

    }

    void Update()
    {

    }
}
