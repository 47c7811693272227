/*
 * A debris sprite that spawns with a random uniform scale and rotation and sinks at 1.2 units per
 * second while the game is playing. Each frame it also passes a random negative amount to
 * FadeInOut, and it is destroyed on touching a ClearWall.
 */
using UnityEngine;

public class goDownOutResidue : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        float rScale=Random.Range(0.1f,1f);
        int rRotate = Random.Range(0, 360);
        transform.localScale = new Vector3(rScale, rScale, rScale);
        transform.rotation= Quaternion.Euler(0,0,rRotate);

    }

    // Update is called once per frame
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            transform.position += new Vector3(0, -1.2f * Time.deltaTime, 0);
            GameFunction.Instance.FadeInOut(this.gameObject, Random.Range(-0.0625f, -0.31f));
        }

    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "ClearWall")
        {
            Destroy(this.gameObject);
        }

    }
}
