/*
 * Runs a turtle enemy whose spawn z position selects its mode. Start reads the mode, flattens z to
 * 0, and sets hit points and the matching state in an FSMMachine; Start always replaces the 150
 * default. Update runs that state only while the game is playing. Each physics step with a player
 * bullet overlapping costs one hit point and removes the bullet. The hit that reaches zero drops
 * hearts and kills the turtle.
 */
using UnityEngine;

public class TurtleAction : MonoBehaviour
{
    public int mode;
    public int hp = 150;
    FSMMachine fsm = new FSMMachine ();
    turtlefsm turtleFsm = new turtlefsm ();
    turtlefsm_1 turtleFsm_1 = new turtlefsm_1 ();
    void Start ()
    {
        // The cast truncates, so z = 1.7 gives mode 1 and z = -0.5 gives mode 0. z is then reset
        // so the turtle sits in the play plane.
        mode = (int)gameObject.transform.position.z;
        transform.position = new Vector3 (transform.position.x, transform.position.y, 0);
        switch (mode)
        {
        case 0:
            hp = 250;
            fsm.AddState (turtleFsm);
            fsm.currentstate = turtleFsm;
            break;
        case 1:
            hp = 400;
            fsm.AddState (turtleFsm_1);
            fsm.currentstate = turtleFsm_1;
            break;
        // Any other mode falls back to mode 0, so Update always has a state to call.
        default:
            goto case 0;
        }

    }

    void Update ()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            // Start always sets currentstate, so this call has a state as long as Start has run.
            fsm.currentstate.doSomthing (gameObject);
        }
    }


    void OnTriggerStay2D (Collider2D col)
    {
        if (col.tag == "PlayerBullet")
        {
            hp -= 1;
            GameFunction.Instance.BubbleDead (col.gameObject);
            // Only the hit that reaches 0 kills, so bullets landing in the same step do not kill it
            // again before Destroy takes effect.
            if (hp == 0)
            {
                for (int i = 0; i < 6; i++)
                {
                    // Six hearts are scattered up to 0.8 units around the turtle at z = 0.
                    Instantiate (GameFunction.Instance.item_heart, new Vector3 (transform.position.x + Random.Range (-0.8f, 0.8f), transform.position.y + Random.Range (-0.8f, 0.8f), 0), Quaternion.Euler (0, 0, 0));
                }
                Dead ();
            }
        }
        if (col.tag == "ClearWall")
        {
            // This removes the turtle without Dead, so no hearts, animation or sound.
            Destroy (gameObject);
        }
    }
    void Dead ()
    {
        // Destroy only takes effect after the current frame, so the object is still usable for the
        // death animation and sound calls.
        GameFunction.Instance.DeadAnime (gameObject, 2f);
        SourceFunction.Instance.EnemyDeadSound ();
        Destroy (gameObject);
    }
}

public class turtlefsm : BaseState
{
    float moveSpeed = -1f;
    bool shoot;
    public override void doSomthing (GameObject gobj)
    {
        gobj.transform.position += new Vector3 (moveSpeed * Time.deltaTime, 0, 0);
        // The shoot flag limits this to one volley, fired the first frame the turtle passes left
        // of x = 4 while moving left at 1 unit per second.
        if (!shoot && gobj.transform.position.x < 4)
        {
            BulletsFunction.Instance.ShootAround (gobj.transform.position, BulletsFunction.Instance.forwardBullet_green [2], 6, 3);
            SourceFunction.Instance.shotBulletsSound ();
            shoot = true;
        }
    }
}

public class turtlefsm_1 : BaseState
{
    float moveSpeed = -1f;
    float time;
    bool shot;
    public override void doSomthing (GameObject gobj)
    {
        gobj.transform.position += new Vector3 (moveSpeed * Time.deltaTime, 0, 0);
        time += Time.deltaTime;
        // This fires about once per second, but only while x is between -5 and 4.3. Spawned at x =
        // 6, the turtle enters that range after 1.7 seconds, so the first volley comes near time
        // 2.
        if (time % 1.0f <= Time.deltaTime && gobj.transform.position.x < 4.3f && gobj.transform.position.x > -5f)
        {
            // The first volley uses green bullets and every later one uses blue. A second green
            // burst, passed an extra 90, is added each time.
            if (!shot)
            {
                BulletsFunction.Instance.ShootAround (gobj.transform.position, BulletsFunction.Instance.forwardBullet_green [2], 2, 3);
                shot = true;
            }
            else
            {
                BulletsFunction.Instance.ShootAround (gobj.transform.position, BulletsFunction.Instance.forwardBullet_blue [0], 2, 3);
            }
            BulletsFunction.Instance.ShootAround (gobj.transform.position, BulletsFunction.Instance.forwardBullet_green [2], 2, 3, 90);
            SourceFunction.Instance.shotBulletsSound ();
        }
    }
}
