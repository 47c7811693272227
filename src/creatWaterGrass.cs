/*
 * While the game is playing, spawns a water grass every 0.8 s. Each one appears 7 to 8 units right
 * of this object and 3 to 4 units below it, and is parented here.
 */
using UnityEngine;

public class creatWaterGrass : MonoBehaviour
{

    public GameObject waterGrass;
    public float waterGrassloopTime;
    public Vector3 waterGrassPos;

    public Transform parent;

    void Start()
    {
        parent = gameObject.transform;
    }

    void Update()
    {
           if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying) {

            waterGrassloopTime += Time.deltaTime;
            if (waterGrassloopTime > 0.8f)
            {
                waterGrassloopTime = 0;
                waterGrassPos = new Vector3(transform.position.x + UnityEngine.Random.Range(7.0f, 8.0f), transform.position.y + UnityEngine.Random.Range(-3.0f, -4.0f), 0.0f);
                // waterGrass is replaced by the new instance, so each later spawn copies the most
                // recent grass.
                waterGrass = Instantiate(waterGrass, waterGrassPos, transform.rotation);
                waterGrass.transform.SetParent(parent);
            }
        }
    }
}
