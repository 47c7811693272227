/*
 * While the game is playing, leaves a dontMoveBullet_white at its own position about every 0.25 s.
 */
using UnityEngine;

public class whiteBulletDontMove : MonoBehaviour
{
    float time;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
       

            if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            time += Time.deltaTime;
            // This is true on the frame just after time passes a multiple of 0.25, starting after
            // the first 0.25 s.
            if (time > 0.25f && (time % 0.25f) <= Time.deltaTime)
            {
                Instantiate(BulletsFunction.Instance.dontMoveBullet_white[0], transform.position, Quaternion.Euler(0f, 0f, 0f));
            }
        }
    }
}
