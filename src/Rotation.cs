/*
 * Spins the object at the given degrees per second during a window measured from Start by
 * Time.time.
 */
using UnityEngine;

public class Rotation : MonoBehaviour
{
    public float rotateX;
    public float rotateY;
    public float rotateZ = 10f;
    [Tooltip("開始旋轉持續時間")]
    public float rotateTime;
    [Tooltip("旋轉持續時間")]
    public float rotateDuration = 99999f;


    private float startTime;

    void Start()
    {
        // Time.time keeps running while the game is not playing, so paused time still uses up the
        // delay and the duration.
        startTime = Time.time;
    }



    void Update()
    {

        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            if (Time.time - startTime > rotateTime && Time.time - startTime < rotateTime + rotateDuration)
            {
                // Euler rates in degrees per second, scaled by frame time.
                transform.Rotate(new Vector3(rotateX, rotateY, rotateZ) * Time.deltaTime);
            }
        }

    }
    private void OnDisable()
    {
        Destroy(this);
    }
}
