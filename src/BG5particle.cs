/*
 * Eases this object's particle system through two timed phases of playing time. Start copies the
 * current start-speed range, emission rate and Y velocity into fields, and Update moves those
 * fields toward fixed targets with Mathf.MoveTowards and writes them back through the module
 * structs. From 28 to 88 seconds particles slow down and emit more densely. From 184.5 to 210 they
 * slow further and thin out. Past 210 the script removes itself and the last values stay.
 */
using UnityEngine;

public class BG5particle : MonoBehaviour
{
    /// <summary>
    /// Grows only on frames where the game status is isPlaying, so a pause holds the schedule where
    /// it is.
    /// </summary>
    public float time;
    float startSpeedMin = 8;
    float startSpeedMax = 20;
    float linearY = 5;
    private ParticleSystem ps;
    float rateOverTime;
    // Start is called before the first frame update
    void Start()
    {
        ps = GetComponent<ParticleSystem>();
        startSpeedMin = ps.main.startSpeed.constantMin;
        startSpeedMax = ps.main.startSpeed.constantMax;
        rateOverTime = ps.emission.rateOverTime.constant;
        linearY = ps.velocityOverLifetime.y.constant;
    }
    private void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            time += Time.deltaTime;
            if(time >= 28 && time < 88)
            {
                // The per-second caps set how long the ease takes: from a 8–20 range the minimum
                // reaches 4 after 8 seconds and the maximum reaches 10 after 10 seconds, well
                // inside the 60-second window.
                startSpeedMin = Mathf.MoveTowards(startSpeedMin, 4, 0.5f * Time.deltaTime);
                startSpeedMax = Mathf.MoveTowards(startSpeedMax, 10, 1f * Time.deltaTime);
                // Module getters return structs that forward to the live system, so assigning
                // through the local copy is what applies the value.
                ParticleSystem.MainModule main = ps.main;
                main.startSpeed = new ParticleSystem.MinMaxCurve(startSpeedMin, startSpeedMax);
                rateOverTime = Mathf.MoveTowards(rateOverTime, 60, 3f * Time.deltaTime);
                ParticleSystem.EmissionModule emission = ps.emission;
                emission.rateOverTime = rateOverTime;
                ParticleSystem.VelocityOverLifetimeModule velocity = ps.velocityOverLifetime;
                velocity.y =linearY;
                ps.startLifetime = Mathf.MoveTowards(ps.startLifetime, 10, 1f * Time.deltaTime);
            }else if(time > 184.5f && time < 210)
            {
                startSpeedMin = Mathf.MoveTowards(startSpeedMin, 1, 0.5f * Time.deltaTime);
                startSpeedMax = Mathf.MoveTowards(startSpeedMax, 2, 1f * Time.deltaTime);
                ParticleSystem.MainModule main = ps.main;
                main.startSpeed = new ParticleSystem.MinMaxCurve(startSpeedMin, startSpeedMax);
                rateOverTime = Mathf.MoveTowards(rateOverTime, 5, 1f * Time.deltaTime);
                ParticleSystem.EmissionModule emission = ps.emission;
                emission.rateOverTime = rateOverTime;
            }
            else if(time > 210)
            {
                // Removes only this component, not the GameObject or its particle system, so
                // emission carries on with the final settings.
                Destroy(GetComponent<BG5particle>());
            }
        }
    }
}
