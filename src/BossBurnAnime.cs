/*
 * Plays a timed build-up and explosion that reveals the boss. While the game is playing, the burn
 * effect grows every frame. At burnTime the focus emission stops. One second later the burn stops,
 * the explosion restarts from empty and the boss is shown. The whole object destroys itself 5.5
 * seconds after burnTime.
 */
using UnityEngine;

public class BossBurnAnime : MonoBehaviour
{
    public GameObject focus;
    public GameObject burn;
    public GameObject boom;
    public GameObject boss;
    public float burnTime;
    public float sizeSpeed;
    float curLifeTime;
    ParticleSystem PS_focus;
    ParticleSystem PS_burn;
    ParticleSystem PS_boom;
    bool isBurn;
    // Start is called before the first frame update
    void Start()
    {
        PS_focus = focus.GetComponent<ParticleSystem>();
        PS_burn = burn.GetComponent<ParticleSystem>();
        PS_boom = boom.GetComponent<ParticleSystem>();
        ParticleSystem.EmissionModule PS_boom_Emission = PS_boom.emission;
        // The boom stays silent and the boss hidden until the reveal step turns both on.
        PS_boom_Emission.enabled = false;

        boss.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if(GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            curLifeTime += Time.deltaTime;
            // Growth is sizeSpeed units per second on the transform's X and Y and on the particle
            // start size; Z is left alone, and growth continues until the object is destroyed.
            burn.transform.localScale += new Vector3(sizeSpeed * Time.deltaTime, sizeSpeed * Time.deltaTime, 0);
            PS_burn.startSize += sizeSpeed * Time.deltaTime;
            if (curLifeTime >= burnTime && !isBurn)
            {
                ParticleSystem.EmissionModule PS_focus_Emission = PS_focus.emission;
                PS_focus_Emission.enabled = false;
                // Between burnTime and burnTime + 1 the focus emission is switched off again on
                // each frame. isBurn makes the reveal block below run once.
                if (curLifeTime >= burnTime + 1.0f)
                {
                    ParticleSystem.EmissionModule PS_burn_Emission = PS_burn.emission;
                    PS_burn_Emission.enabled = false;
                    ParticleSystem.EmissionModule PS_boom_Emission = PS_boom.emission;
                    PS_boom_Emission.enabled = true;
                    // Clear drops any leftover boom particles so Play starts a fresh burst.
                    PS_boom.Clear();
                    PS_boom.Play();
                    boss.SetActive(true);
                    isBurn = true;
                }
            }
            if (curLifeTime >= burnTime + 5.5f)
            {
                Destroy(gameObject);
            }
        }
    }
}
