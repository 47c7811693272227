/*
 * Moves a bubble bullet right with a random vertical drift while the game is playing. It hands the
 * bullet to BubbleDead once it covers a random range or passes x 6.
 */
using UnityEngine;

public class PlayerBullet : MonoBehaviour {

    // Use this for initialization
    public float moveSpeedX = 6;
    public float moveSpeedYMax = 0.5f;
    private float moveSpeedY= 0.5f;
    public GameObject BubbleDeadAnimation;
    float DistanceMax;
    float DistanceCurrent;
    void Start()
    {
        moveSpeedY = Random.Range(-moveSpeedYMax, moveSpeedYMax);
        DistanceMax = Random.Range(8.5f, 9.5f);
        DistanceCurrent = 0;
    }
    /// <summary>
    /// Repeats Start's setup so that a reused, re-enabled bullet gets a fresh drift and range.
    /// </summary>
    void OnEnable()
    {
        moveSpeedY = Random.Range(-moveSpeedYMax, moveSpeedYMax);
        DistanceMax = Random.Range(8.5f, 9.5f);
        DistanceCurrent = 0;
    }

    // Update is called once per frame
    void Update () {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            gameObject.transform.position += new Vector3(moveSpeedX * Time.deltaTime,moveSpeedY*Time.deltaTime, 0);
            // Only horizontal travel counts, so at 6 units per second a 9-unit range lasts 1.5
            // seconds.
            DistanceCurrent += moveSpeedX * Time.deltaTime;
            if(DistanceCurrent>=DistanceMax||transform.position.x>6)
                GameFunction.Instance.BubbleDead(this.gameObject);
        }
    }
}
