/*
 * Scrolls a sprite with the stage background while play runs, then from one second after the third
 * chapter mark walks it around x = 1.5 and calls a fade every frame.
 */
using UnityEngine;

public class RunOut : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Objects placed left of x = 10 start mirrored horizontally through a negative x scale.
        if (this.gameObject.transform.position.x < 10f)
        {
            this.gameObject.transform.localScale = new Vector3(-1f, 1f, 0f);

        }
    }

    // Update is called once per frame
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {

            this.gameObject.transform.position += new Vector3(Stage1Chapter.Instance.BGMoveSpeed * Time.deltaTime, 0f, 0f);

            if (Stage1Chapter.Instance.S1gameTime >= Stage1Chapter.Instance.chapter[2] + 1f)
            {
                // Below x = 1.5 it adds 1.3 units per second leftward facing unflipped; otherwise
                // 2.5 per second rightward, mirrored, keeping y and z scale.
                if (this.gameObject.transform.position.x < 1.5f)
                {

                    this.gameObject.transform.position += new Vector3(-1.3f * Time.deltaTime, 0f, 0f);
                    this.gameObject.transform.localScale = new Vector3(1, this.transform.localScale.y, this.transform.localScale.z);
                }
                else
                {
                    this.gameObject.transform.position += new Vector3(2.5f * Time.deltaTime, 0f, 0f);
                    this.gameObject.transform.localScale = new Vector3(-1f, this.transform.localScale.y, this.transform.localScale.z);
                }

                GameFunction.Instance.FadeInOut(this.gameObject, -0.625f);

            }

        }
    }
}
