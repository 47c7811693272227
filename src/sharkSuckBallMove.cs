/*
 * Pulls an object toward a point 1.17 units below the stage's first shark at up to 3 units per
 * second during play. It is removed when it reaches that shark or the off-screen wall.
 */
using UnityEngine;

public class sharkSuckBallMove : MonoBehaviour
{
    void Start()
    {
       
    }

    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            Vector3 Target = new Vector3(stage3Function.Instance.shark1.transform.position.x, stage3Function.Instance.shark1.transform.position.y - 1.17f,0f);
            // MoveTowards never overshoots, and the target is re-read every frame, so the object
            // trails a moving shark.
            this.transform.position = Vector3.MoveTowards(this.transform.position, Target, 3f*Time.deltaTime);
        }
    }
    void OnTriggerStay2D(Collider2D col)
    {
        
        if (col.name == "shark1")
        {
            Destroy(this.gameObject);
            
        }
        //화면밖 벽과 닿으면 파괴
        if(col.tag == "ClearWall")
        {
            Destroy(this.gameObject);
        }
    }

}
