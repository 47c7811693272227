/*
 * Makes a feather drift down at constant speedY while swaying sideways. The phase angleX starts at
 * a random value from 0 to 180 and advances 100 degrees per second, one sway every 3.6 s.
 */
using UnityEngine;

public class S6skill07featherDropBullet : MonoBehaviour
{
    public float speedX =0.9f;
    public float speedY = -0.9f;
    private float angleX;
    // Use this for initialization
    void Start()
    {
        angleX = Random.Range(0f, 180f);
    }

    // Update is called once per frame
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            // Horizontal speed is the cosine of the phase, between -1 and 1; the inspector value
            // of speedX is replaced on the first playing frame.
            speedX = Mathf.Cos(angleX * Mathf.Deg2Rad);
            angleX += 100f * Time.deltaTime;

            transform.position += new Vector3(speedX * Time.deltaTime, speedY * Time.deltaTime, 0);
        }
    }
}
