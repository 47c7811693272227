/*
 * Moves a pickup right, then drifts it left ever faster and destroys it past x -7. Inside an
 * absorbItemCycle trigger, it is instead pulled toward that collider at 6 units per second.
 */
using UnityEngine;

public class itemMove : MonoBehaviour
{
    float moveSpeed = 2;//暫時最高是2
    float moveSpeedMax = 2;

    bool absorbed;

    void Start()
    {

    }

    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            if (!absorbed)
            {
                transform.position += new Vector3(moveSpeed * Time.deltaTime, 0, 0);

                // Speed falls by 1 per second, clamped between -2 and 1, so the starting 2 becomes
                // 1 after the first frame.
                moveSpeed = Mathf.Clamp(moveSpeed - 1f * Time.deltaTime,-moveSpeedMax, 1);

                if (transform.position.x < -7)
                {
                    Destroy(gameObject);
                }
            }
        }
    }

    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "absorbItemCycle")
        {
            absorbed = true;
            transform.position = Vector3.MoveTowards(transform.position, col.transform.position, 6 * Time.deltaTime);
        }
    }
    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "absorbItemCycle")
        {
            absorbed = false;
        }
    }
}
