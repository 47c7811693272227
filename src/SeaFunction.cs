/*
 * While the game is playing, spawns a cloud more than every 3 s at 7 to 9 units right of this
 * object and -2 to 1 in y. Each cloud is parented here and given a random sprite.
 */
using UnityEngine;

public class SeaFunction : MonoBehaviour
{
    public Sprite[] cloud = new UnityEngine.Sprite[3];
    public GameObject InsCloud;
    private float loopTime;

    void Start()
    {
        
    }

    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying) {

            loopTime += Time.deltaTime;
            if (loopTime > 3f)
            {
                // InsCloud is replaced by the new instance, so each later spawn copies the most
                // recent cloud.
                InsCloud = Instantiate(InsCloud, transform.position + new Vector3(UnityEngine.Random.Range(7.0f, 9.0f), UnityEngine.Random.Range(-2f, 1f), 0.0f), transform.rotation);
                InsCloud.transform.SetParent(gameObject.transform);
                // Random.Range with ints excludes the upper bound, so every sprite of cloud can be
                // picked.
                InsCloud.GetComponent<SpriteRenderer>().sprite = cloud[UnityEngine.Random.Range(0, cloud.Length)];
                loopTime = 0;
            }
        }
    }
}
