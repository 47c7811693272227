/*
 * Moves an object toward pos during a window of playing time using one of three Unity
 * interpolation styles.
 */
using UnityEngine;

public class MoveToPos : MonoBehaviour
{
    public enum MoveMethod
    {
        Towards,
        Lerp,
        SmoothDamp
    }
    public MoveMethod moveMeth = MoveMethod.Lerp;

    public Vector3 pos;
    [Tooltip("smoothTime")]
    public float moveSpeed = 0.5f;      
    public float startTime;     
    public float endTime = 999f; 



    private float lifeTime;
    /// <summary>
    /// SmoothDamp's running velocity. It must persist between frames for the damping to work.
    /// </summary>
    private Vector3 velocity = Vector3.zero; 

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if(GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            // Counts only playing time, and the start/end window is inclusive at both ends.
            lifeTime += Time.deltaTime;

            if(lifeTime >= startTime && lifeTime <= endTime)
            {
                Move();
            }
        }
    }
 
    private void Move ()
    {
        switch(moveMeth)
        {
            case MoveMethod.Towards:
                transform.position = Vector3.MoveTowards(transform.position, pos, moveSpeed * Time.deltaTime);
                break;

            case MoveMethod.Lerp:
                // Covers moveSpeed·deltaTime of the remaining gap each frame, for example 1% at
                // 0.5 and 0.02 s, so it eases out and approaches pos only gradually.
                transform.position = Vector3.Lerp(transform.position, pos, moveSpeed * Time.deltaTime);
                break;

            case MoveMethod.SmoothDamp:
                transform.position = Vector3.SmoothDamp(transform.position, pos, ref velocity, moveSpeed);
                break;


            default:
                break;
        }
    }
    private void OnDisable()
    {
        // Disabling the object removes this component for good.
        Destroy(this);
    }
}
