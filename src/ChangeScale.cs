/*
 * Scales the object's x and y toward toScale at changeSpeed units per second, only between
 * startTime and endTime seconds of play since it was last enabled; z is left as it is. Disabling
 * restores the scale recorded in Start, so a reused object starts from its original size.
 */
using UnityEngine;

public class ChangeScale : MonoBehaviour
{
    public float startTime;
    public float endTime;
    [Tooltip("目標大小")]
    public Vector3 toScale;
    public float changeSpeed;

    float curLifeTime;
    Vector3 objScale;
    Vector3 originalSize;

    // Start is called before the first frame update
    void Start()
    {
        originalSize = transform.localScale;
    }

    private void OnDisable()
    {
        transform.localScale = originalSize;
    }

    private void OnEnable()
    {
        curLifeTime = 0;
    }

    // Update is called once per frame
    void Update()
    {
       if(GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
       {
            curLifeTime += Time.deltaTime;
            if (curLifeTime >= startTime && curLifeTime <= endTime)
            {
                objScale = GetComponent<Transform>().localScale;
                // For example, growing from 1 to 2 at speed 0.5 takes 2 seconds, while a 1 second
                // window stops at 1.5.
                objScale.x = Mathf.MoveTowards(objScale.x, toScale.x, changeSpeed * Time.deltaTime);
                objScale.y = Mathf.MoveTowards(objScale.y, toScale.y, changeSpeed * Time.deltaTime);
                GetComponent<Transform>().localScale = objScale;
            }
        }    
    }
}
