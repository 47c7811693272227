/*
 * Moves an object by separate X and Y speeds, each changed by its own acceleration, during an
 * inclusive window of playing time. Working copies reset on every enable.
 */
using UnityEngine;

public class moveXYSpeed : MonoBehaviour
{
    public float moveSpeedX;
    public float moveSpeedY;

    public float accelerationX;
    public float accelerationY;
    public float startTime;
    public float endTime = 999f;



    /// <summary>
    /// Working copies let the Inspector speeds stay unchanged as starting values for the next
    /// enable.
    /// </summary>
    private float moveSpeedXpri;
    private float moveSpeedYpri;
    private float lifeTime;



    void Start()
    {
        moveSpeedXpri = moveSpeedX;
        moveSpeedYpri = moveSpeedY;
        lifeTime = 0;
    }
    private void OnEnable()
    {
        moveSpeedXpri = moveSpeedX;
        moveSpeedYpri = moveSpeedY;
        lifeTime = 0;
    }

    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            // Only playing time counts toward the window.
            lifeTime += Time.deltaTime;

            if(lifeTime >= startTime && lifeTime <= endTime)
            {
                // Moves at the current speed before accelerating. For example, speed 2 with
                // acceleration 1 reaches 5 after 3 seconds in the window.
                transform.position += new Vector3(moveSpeedXpri * Time.deltaTime, moveSpeedYpri * Time.deltaTime, 0);

                moveSpeedXpri += accelerationX * Time.deltaTime;
                moveSpeedYpri += accelerationY * Time.deltaTime;
            }
        }
    }

   


}
