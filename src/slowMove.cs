using UnityEngine;

/// <summary>
/// Very slow leftward drift, removed once x reaches -11.
/// </summary>
public class slowMove : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying) {

            if(transform.position.x > -11f)
                transform.position = transform.position + new Vector3(-0.06f * Time.deltaTime, 0f, 0f);
            else
                Destroy(gameObject);
        
       }
    }
}
