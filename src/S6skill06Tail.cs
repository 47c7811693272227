/*
 * Slides the object from startPos, offset by the parent's position at Start, back to where it was
 * placed in the scene. It moves only inside a window from startTime to startTime + duration
 * seconds after Start, and only while the game is playing. One of three easing methods does the
 * motion. Disabling the object destroys it, so it is single-use.
 */
using UnityEngine;

public class S6Skill06Tail : MonoBehaviour
{
    public MoveMethod moveMeth = MoveMethod.Lerp;
    [Tooltip("smoothTime")]
    public float moveSpeed = 0.5f;
    [Tooltip("移動持續多久. 不等於速度")]
    public float duration=999f;
    public Vector3 startPos;
    public Vector3 endPos;
    public float startTime;
    private Vector3 parentPos = new Vector3(0f, 0f, 0f);
    private Vector3 velocity = Vector3.zero;
    private float timer;

    public enum MoveMethod
    {
        Towards,
        Lerp,
        SmoothDamp
    }

    void Start()
    {
        if (transform.parent)
        {
            parentPos = transform.parent.gameObject.transform.position;
        }
        timer = Time.time;
        // The placed world position becomes the goal; it is fixed here and does not follow the
        // parent later.
        endPos = transform.position;
        transform.position = startPos + parentPos;
    }

    private void OnEnable()
    {
    }

    void Update()
    {
        if(GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            if (Time.time - timer >= startTime && Time.time - timer <= startTime + duration)
            {
                Move();
            }
        }
        
    }

    private void Move()
    {
        // Towards moves at a constant moveSpeed units per second. Lerp covers the fraction
        // moveSpeed*deltaTime of the remaining distance and eases out. SmoothDamp treats moveSpeed
        // as the smoothing time and carries velocity between frames.
        switch (moveMeth)
        {
            case MoveMethod.Towards:
                transform.position = Vector3.MoveTowards(transform.position, endPos, moveSpeed * Time.deltaTime);
                break;
            case MoveMethod.Lerp:
                transform.position = Vector3.Lerp(transform.position, endPos, moveSpeed * Time.deltaTime);
                break;
            case MoveMethod.SmoothDamp:
                transform.position = Vector3.SmoothDamp(transform.position, endPos, ref velocity, moveSpeed);
                break;
        }
    }

    private void OnDisable()
    {
        Destroy(gameObject);
    }
}
