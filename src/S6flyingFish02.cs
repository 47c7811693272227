/*
 * Moves the object along a parabola while the game is playing: the velocity changes by a constant
 * acceleration each frame.
 */
using UnityEngine;

public class S6flyingFish02 : MonoBehaviour
{
    public Vector2 moveSpeed = new Vector2(0, 4f);
    public Vector2 acceleration = new Vector2(0, -1f);
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            move();
        }
    }

    void move()
    {
        // With the defaults, vertical speed starts at 4 and loses 1 per second, so the attack flag
        // is set from about 4 seconds on.
        if (moveSpeed.y < 0)
            GetComponent<Animator>().SetBool("attack", true);
        // Position moves by the velocity from before this frame's acceleration is added.
        transform.position += new Vector3(moveSpeed.x * Time.deltaTime, moveSpeed.y * Time.deltaTime, 0);
        moveSpeed.x += acceleration.x * Time.deltaTime;
        moveSpeed.y += acceleration.y * Time.deltaTime;

    }
}
