/*
 * Acts as a shared entry point for sound effects. It holds one prefab per effect, and each Sound
 * method asks objPool for an instance of that prefab at this object's position and rotation.
 * Callers reach it through the static Instance, and no other state is shared between calls.
 */
using UnityEngine;

public class SourceFunction : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start rather than Awake, so code that runs earlier may not find it yet; every
    /// instance that starts overwrites it.
    /// </summary>
    public static SourceFunction Instance;

    public GameObject choice;
    public GameObject enter;
    public GameObject rover;
    public GameObject error;
    public GameObject isHit;

    public GameObject shotBubble;
    public GameObject shotBullets;
    public GameObject shotLaser;

    public GameObject EnemyDead;
    public GameObject BossDeadBomb;

    public GameObject underWater;
    public GameObject splashWater;

    void Start()
    {
        Instance = this;
    }

    void Update()
    {

    }

    /// <summary>
    /// Placement uses this object's transform, not the caller's, so where a sound spawns does not
    /// depend on who requested it.
    /// </summary>
    public void choiceSound()
    {
        objPool.GetInstance().GetObj(choice, transform.position, transform.rotation);
    }
    
    public void enterSound()
    {
        objPool.GetInstance().GetObj(enter, transform.position, transform.rotation);
    }
    
    public void roverSound()
    {
        objPool.GetInstance().GetObj(rover, transform.position, transform.rotation);
    }
    
    public void errorSound()
    {
        objPool.GetInstance().GetObj(error, transform.position, transform.rotation);
    }
    
    public void isHitSound()
    {
        objPool.GetInstance().GetObj(isHit, transform.position, transform.rotation);
    }

    public void shotBubbleSound()
    {
        objPool.GetInstance().GetObj(shotBubble, transform.position, transform.rotation);
    }
    
    public void shotBulletsSound()
    {
        objPool.GetInstance().GetObj(shotBullets, transform.position, transform.rotation);
    }
    
    public void shotLaserSound()
    {
        objPool.GetInstance().GetObj(shotLaser, transform.position, transform.rotation);
    }

    public void EnemyDeadSound()
    {
        objPool.GetInstance().GetObj(EnemyDead, transform.position, transform.rotation);
    }
    
    public void BossDeadBombSound()
    {
        objPool.GetInstance().GetObj(BossDeadBomb, transform.position, transform.rotation);
    }

    public void underWaterSound()
    {
        objPool.GetInstance().GetObj(underWater, transform.position, transform.rotation);
    }
    
    public void splashWaterSound()
    {
        objPool.GetInstance().GetObj(splashWater, transform.position, transform.rotation);
    }
}
