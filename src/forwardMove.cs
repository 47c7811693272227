/*
 * Moves an object in a straight line along its right or up axis at a randomised speed that can
 * change during a time window. It can show the sprite upright while moving, and its mode decides
 * what disabling the object does to the component. Start and OnEnable prepare speed and direction,
 * and Update moves while the game is playing.
 */
using UnityEngine;

public class forwardMove : MonoBehaviour
{
    public enum ShotDirection
    {
        right,
        up,
    }
    public enum Suicide
    {
        script,
        gameObject,
        dont
    }
    public Suicide suicide;
    public ShotDirection shotDir;
    public bool stand;
    public bool normalized = true;
    public float randMoveSpeed; //移動速度隨機浮動
    public float moveSpeed = 1f;
    public float varietyEndTime = 99;      //加速、減速
    public float varietyStartTime;        //開始加速時間
    public float acceleration;
    float curLifeTime;
    private float curMoveSpeed = 1;
    private Vector3 moveDirection;

    void Start()
    {
        // Float Random.Range includes both ends. For example, moveSpeed 3 with randMoveSpeed 0.5
        // gives 2.5 to 3.5.
        curMoveSpeed = Random.Range(moveSpeed - randMoveSpeed, moveSpeed + randMoveSpeed);
        // Captures the heading before stand resets the rotation, so an upright sprite still
        // travels along its original aim.
        switch (shotDir)
        {
            case ShotDirection.right:
                moveDirection = transform.right;
                break;
            case ShotDirection.up:
                moveDirection = transform.up;
                break;
            default:
                break;
        }
        if (stand)
        {
            transform.rotation = Quaternion.Euler(0, 0, 0);
        }
    }

	private void OnEnable()
    {
        // Runs for every activation, including pooled reuse. Start re-rolls the values on the
        // first activation.
        curMoveSpeed = Random.Range(moveSpeed - randMoveSpeed, moveSpeed + randMoveSpeed);
        switch (shotDir)
        {
            case ShotDirection.right:
                moveDirection = transform.right;
                break;
            case ShotDirection.up:
                moveDirection = transform.up;
                break;
            default:
                break;
        }
        if (stand)
        {
            transform.rotation = Quaternion.Euler(0, 0, 0);
        }
    }

	void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            curLifeTime += Time.deltaTime;

            move();
            accelerate();

        }
    }

    private void move()
    {

        // With normalized set, the direction captured at enable is used. Otherwise the current
        // axis is read every frame, so rotating the object steers it, and with stand set it
        // travels along world right or up.
        if (normalized)
        {
            transform.position += moveDirection.normalized * curMoveSpeed * Time.deltaTime;
        }
        else
        {
            switch (shotDir)
            {
                case ShotDirection.right:
                    moveDirection = transform.right;
                    break;
                case ShotDirection.up:
                    moveDirection = transform.up;
                    break;
                default:
                    break;
            }
            transform.position += moveDirection * curMoveSpeed * Time.deltaTime;    
        }

    }


    private void accelerate()
    {
        // Inside the exclusive window, the speed changes by acceleration per second. A negative
        // value decelerates and can reverse the motion.
        if (curLifeTime > varietyStartTime && curLifeTime < varietyEndTime)
        {
            curMoveSpeed += acceleration * Time.deltaTime;
        }
    }



    private void OnDisable()
    {
        // The dont mode keeps the component on a disabled object so a pool can re-enable it.
        switch (suicide)
        {
            case Suicide.script:
                Destroy(this);
                break;
            case Suicide.gameObject:
                Destroy(gameObject);
                break;
            default:
                break;
        }

    }


}
