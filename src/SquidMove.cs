/*
 * While the game is playing, the body is stopped and pushed along its up direction every loopTime
 * seconds.
 */
using UnityEngine;

public class SquidMove : MonoBehaviour
{
    public float loopTime = 1.0f;
    public float thrust = 1.0f;

    private Rigidbody2D rb2D;
    private float elapsed;
    private Vector3 velocity;

    // Start is called before the first frame update
    void Start()
    {
        rb2D = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            elapsed += Time.deltaTime;
            if (elapsed >= loopTime)  
            {
                // Each pulse starts from rest rather than adding to earlier motion.
                GetComponent<Rigidbody2D>().velocity = new Vector3(0, 0, 0);    

                rb2D.AddForce(transform.up * thrust, ForceMode2D.Force); 

                // Any overshoot is discarded, e.g. 1.02 against a loopTime of 1.0.
                elapsed = 0;   
            }
        }
    }
}
