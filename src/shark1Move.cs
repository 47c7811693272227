using UnityEngine;

/// <summary>
/// Shark that follows the player's height 0.7 above, while swaying 1 unit in x around -6.5 to -5.5.
/// </summary>
public class shark1Move: MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            // MoveTowards caps speed at 1.5 units/s, so it falls behind quick player moves.
            transform.position = Vector3.MoveTowards(transform.position, 
                new Vector3(Mathf.PingPong(Time.time, 1) - 6.5f, MolaControl.Instance.transform.position.y + 0.7f, 0), 1.5f*Time.deltaTime);
        }
    }

}
