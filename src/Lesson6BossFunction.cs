/*
 * Runs a lesson boss that is the child of a moving parent object, which it steers and from which
 * it fires. While the game is playing, each frame eases the parent toward a target point and picks
 * the Back or Forward animation. While the lesson's boss fight is on, the first frame chooses a
 * pattern from the lesson number and tags the boss "Boss", which is what lets player bullets hurt
 * it. Later frames run that pattern and refresh the hp bar. At zero hp the boss plays its death
 * effects and destroys itself and its parent. Disabling it resets all fight state.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lesson6BossFunction : MonoBehaviour
{
    public GameObject Tachie;

    /// <summary>
    /// Both hp values are replaced by whichever pattern setup runs, so these initial values matter
    /// only before a pattern is chosen.
    /// </summary>
    public int bossMaxHp = 1000;
    public int bossHp = 1000;
    public GameObject BlackBG;

    public Image Hpbar;

    /// <summary>
    /// 0 means no pattern chosen yet, 1 and 2 are the patterns, and 44 marks the boss as dying;
    /// Update has no case for 44, so the pattern stops.
    /// </summary>
    public int skill;

    GameObject playerTarget;
    GameObject parent;

    GameObject clone;
    Vector3 targetPos;

    /// <summary>
    /// Seconds left in the spell pose. While above zero the animator's Spell flag is on and
    /// moveAction holds Back and Forward off.
    /// </summary>
    public float spelling;
    float fightingTime;
    float loopTime = 1f;
    float hurtTime;
    float loopTimeMax;
    int loopShot;
    float[] angle = new float[2];
    /// <summary>
    /// Target point that moveAction eases the parent toward; randomMove and the pattern setups
    /// change it.
    /// </summary>
    float moveToX = 1;
    float moveToY;
    float moveLoopTime;
    
    public GameObject bullets;
    public GameObject skill2bullets;

	// Use this for initialization
	void Start () {
        Hpbar.enabled = false;

        // Emission stays off until death.
        GetComponent<ParticleSystem>().enableEmission = false;
        playerTarget = GameObject.Find ("MolaPlayer");
        // The parent is what moves, where bullets spawn, and what Dead destroys.
        parent = this.transform.parent.gameObject;
    }
	
	// Update is called once per frame
	void Update () {
        if(GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying){
            if(LessonFunction.Instance.bossFighting){
                fightingTime += Time.deltaTime;
                // Each hit sets this to 0.1, so the hurt flash runs on for about 0.1 s after the
                // last hit.
                hurtTime = Mathf.Clamp01 (hurtTime - Time.deltaTime);

                if (spelling > 0) {
                    spelling -= Time.deltaTime;
                    GetComponent<Animator>().SetBool ("Spell",true);
                } else {
                    GetComponent<Animator>().SetBool ("Spell",false);
                }

                    switch (skill) {
                    case 0:

                        switch (LessonFunction.Instance.LessonNo) {
                        case 7:
                            skill1Setting ();
                            skill = 1;
                            break;
                        case 8:
                            skill2Setting ();
                            skill = 2;
                            break;
                        default:
                            skill1Setting ();
                            skill = 1;
                            break;
                        }

                        // Until this tag is set, OnTriggerStay2D ignores player bullets; Retry
                        // sets it back to "foreGround".
                        gameObject.tag = "Boss";
                        break;
                    case 1:
                        skill1 ();
                        break;
                    case 2:
                        skill2 ();
                        break;
                    }       
                // The float cast avoids integer division, which would read 0 below full hp; 600 of
                // 1200 gives 0.5.
                Hpbar.fillAmount = (float)bossHp / bossMaxHp;
            }
            // Movement runs even before the fight starts, so the parent settles on its target
            // during the intro.
            moveAction();
        }
	}

    /// <summary>
    /// Runs on each physics step while a player bullet overlaps the boss, costing 1 hp per step and
    /// passing the bullet to BubbleDead.
    /// </summary>
    void OnTriggerStay2D(Collider2D col) {
        if (col.tag == "PlayerBullet") {
            if (this.gameObject.tag == "Boss") {
                hurtTime = 0.1f;
                // Starts the Hurts/NoHurts flash chain.
                Invoke("Hurts",0);
                bossHp --;
                GameFunction.Instance.BubbleDead(col.gameObject);
            }

            // Death is checked whether or not the boss is tagged.
            if (bossHp == 0) {
                GameFunction.Instance.DeadAnime(this.gameObject,5);
                SourceFunction.Instance.BossDeadBombSound();
                skill = 44;
                Debug.Log("dead");
                switch(skill){
                    case 44:
                       if (clone) {
                           clone.SetActive(false);
                       }

                       GetComponent<ParticleSystem>().enableEmission = true;

                       // Leaves 1.5 s of particles and effect before Dead removes the boss.
                       Invoke("Dead",1.5f);
                    break;   

                }

            }
        }
    }

    /// <summary>
    /// Sets up pattern 1: backdrop and Tachie shown, a 2 s spell pose, 1200 hp, a 0.2 s fire
    /// interval, and a move target at the parent's current spot so the boss does not jump.
    /// </summary>
    void skill1Setting() {
        BlackBG.SetActive(true);
        Instantiate(Tachie,new Vector3(5.1f,3.38f,0),transform.rotation);
        spelling = 2f;
        Hpbar.enabled = true;
        bossMaxHp = 1200;
        bossHp = bossMaxHp;
        loopTimeMax = 0.2f;
        angle[0] =0;
        angle[1] =0;
        moveToX = parent.transform.position.x;
        moveToY = parent.transform.position.y;
    }

    /// <summary>
    /// Picks a new move target every 4 s. Once the fight has run 2 s, it fires four bullets each
    /// interval, at random angles from 0 to 360 and speeds from 0.5 to 4. After 3 s the interval
    /// shrinks by 0.01 per second, taking 10 s to go from 0.2 to its floor of 0.1.
    /// </summary>
    void skill1() {
        
        randomMove(4f);
            
        loopTime += Time.deltaTime;
        if (fightingTime > 2 && loopTime > loopTimeMax) {
            TargetShoot (parent.transform.position,bullets, UnityEngine.Random.Range (0, 360f), UnityEngine.Random.Range (0.5f,4f), 0);
            TargetShoot (parent.transform.position,bullets, UnityEngine.Random.Range (0, 360f), UnityEngine.Random.Range (0.5f,4f), 0);
            TargetShoot (parent.transform.position,bullets, UnityEngine.Random.Range (0, 360f), UnityEngine.Random.Range (0.5f,4f), 0);
            TargetShoot (parent.transform.position,bullets, UnityEngine.Random.Range (0, 360f), UnityEngine.Random.Range (0.5f,4f), 0);
            SourceFunction.Instance.shotBulletsSound();
            // Leftover time beyond the interval is dropped, not carried over.
            loopTime = 0;
        }
            
        if (fightingTime > 3) {
            loopTimeMax = Mathf.MoveTowards (loopTimeMax, 0.1f, 0.01f * Time.deltaTime);
        }
    }

    /// <summary>
    /// Same setup as pattern 1, but with 1000 hp, and a 999 s spell pose that keeps Back and
    /// Forward off.
    /// </summary>
    void skill2Setting() {
        BlackBG.SetActive(true);
        Instantiate(Tachie,new Vector3(5.1f,3.38f,0),transform.rotation);
        spelling = 999f;
        Hpbar.enabled = true;
        bossMaxHp = 1000;
        bossHp = bossMaxHp;
        loopTimeMax = 0.2f;
        angle[0] =0;
        angle[1] =0;
        moveToX = parent.transform.position.x;
        moveToY = parent.transform.position.y;
        // The pattern's bullets are one instantiated object. Death hides it and Retry destroys it
        // through clone, which only this pattern sets.
        clone = Instantiate(skill2bullets, new Vector3(2f,2f,0), Quaternion.Euler(0, 0, 0));
    }

    void skill2() {

    }

    /// <summary>
    /// Every looptime seconds, the new target is the parent's position plus up to ±0.5 on each
    /// axis, clamped to x 0 to 4 and y −2 to 2. From (3.8, 1.9) with offsets (0.4, 0.3), the target
    /// becomes (4, 2).
    /// </summary>
    void randomMove(float looptime) {
        moveLoopTime += Time.deltaTime;

        if (moveLoopTime > looptime) {
            float offsetX = Random.Range(-0.5f,0.5f);
            float offsetY = Random.Range(-0.5f,0.5f);
            moveToX = Mathf.Clamp (parent.transform.position.x + offsetX,0,4f);
            moveToY = Mathf.Clamp (parent.transform.position.y + offsetY,-2f,2f);
            moveLoopTime = 0;
        }  
    }

    void moveAction () {
        // Moves 2·deltaTime of the remaining distance each frame, about 3.3% at 60 fps, so the
        // boss slows as it nears the target.
        parent.transform.position = Vector3.Lerp (parent.transform.position, new Vector3 (moveToX, moveToY, 0), 2 * Time.deltaTime);
        // Back is set when the target lies more than 0.07 to the right, and Forward when it lies
        // more than 0.07 to the left; inside that band both are off.
        if (parent.transform.position.x - moveToX < -0.07f && spelling <= 0) {
            GetComponent<Animator>().SetBool ("Back",true);
        } else {
            GetComponent<Animator>().SetBool ("Back",false);
        }

        if (parent.transform.position.x - moveToX > 0.07f && spelling <= 0) {
            GetComponent<Animator>().SetBool ("Forward",true);
        } else {
            GetComponent<Animator>().SetBool ("Forward",false);
        }
    }

    /// <summary>
    /// Places a pooled bullet distance units from Start along angle degrees and rotates it to face
    /// that angle. At angle 90 and distance 1 the offset is (0, 1); at distance 0 the bullet spawns
    /// on Start. The added forwardMove carries the speed.
    /// </summary>
    void TargetShoot(Vector3 Start,GameObject bullets,float angle, float speed, float distance) {
        float targetPosX = distance * Mathf.Cos(angle * Mathf.Deg2Rad);
        float targetPosY = distance * Mathf.Sin(angle * Mathf.Deg2Rad);
        Vector3 newPos = new Vector3(targetPosX,targetPosY,0) + Start;
        GameObject clone = objPool.GetInstance().GetObj(bullets, newPos, Quaternion.Euler(0, 0, angle));

        clone.AddComponent<forwardMove>().moveSpeed = speed;
    }

    /// <summary>
    /// Same placement, with the pooled object picked by a string key.
    /// </summary>
    void TargetShoot(Vector3 Start,string bullets,float angle, float speed, float distance) {
        float targetPosX = distance * Mathf.Cos(angle * Mathf.Deg2Rad);
        float targetPosY = distance * Mathf.Sin(angle * Mathf.Deg2Rad);
        Vector3 newPos = new Vector3(targetPosX,targetPosY,0) + Start;
        GameObject clone = objPool.GetInstance().GetObj(bullets, newPos, Quaternion.Euler(0, 0, angle));

        clone.AddComponent<forwardMove>().moveSpeed = speed;
    }

    void spellingAction () {
        spelling = 1.5f;
    }

    /// <summary>
    /// Tints the sprite to (1, 0.5, 0.5) with its alpha kept. NoHurts restores white 0.05 s later
    /// and loops back while hurtTime is still positive.
    /// </summary>
    void Hurts() {
        GetComponent<SpriteRenderer> ().color = new Vector4 (1, 0.5f, 0.5f, GetComponent<SpriteRenderer> ().color.a);
        Invoke ("NoHurts", 0.05f);
    }

    void NoHurts() {
        GetComponent<SpriteRenderer> ().color = new Vector4 (1, 1, 1, GetComponent<SpriteRenderer> ().color.a);
        if (hurtTime > 0) {
            Invoke ("Hurts", 0.05f);
        }
    }

    /// <summary>
    /// Ends the fight for LessonFunction, clears the remaining enemies, and destroys both the
    /// parent and the boss.
    /// </summary>
    void Dead() {
        BlackBG.SetActive(false);
        spelling = 0;
        GameFunction.Instance.ClearEnemy();
        GameFunction.Instance.DeadAnime(this.gameObject,8);
        SourceFunction.Instance.BossDeadBombSound();
        LessonFunction.Instance.bossFighting = false;
        Destroy(parent);
        Destroy(this.gameObject);
    }
    //retry and new Turn
    void Retry() {
        gameObject.tag = "foreGround";

        if (Hpbar) {
            Hpbar.enabled = false;
        }

        GetComponent<ParticleSystem>().enableEmission = false;

        spelling = 0;
        hurtTime = 0;
        skill = 0;
        fightingTime = 0;
        hurtTime = 0;
        loopTime = 0;
        loopTimeMax = 0;
        loopShot = 0;
        angle[0] =0;
        angle[1] =0;
        moveToX = 1;
        moveToY = 0;
        moveLoopTime = 0;

        if (BlackBG) {
            BlackBG.SetActive(false);
        }

        if(clone) {
            Destroy(clone.gameObject);
        }
    }

    /// <summary>
    /// Resets on every disable, so the next activation starts a fresh fight.
    /// </summary>
    void OnDisable() {
        Retry();
    }
}
