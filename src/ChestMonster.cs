/*
 * Runs a three-stage boss fight while the game is playing and stage4Function reports a boss fight.
 * Update advances the timers and switches on skill. skill moves from 0 to 1 through skill1Setting,
 * and from 1 to 2 and then to 3 each time bossHp reaches zero in OnTriggerStay2D. Player bullets
 * cost HP only while the Animator's "attack" flag is on or the "ChestMonsterLook" state plays, and
 * spelling is the countdown that holds "attack" on. Stage one spawns Tako01 groups, stage two
 * fires Tako02 fans, and the last zero starts particles and schedules Dead, which ends the fight
 * in stage4Function.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChestMonster : MonoBehaviour {
    public GameObject Tachie;
    public Image Hpbar;
    /// <summary>
    /// Stage index read by Update's switch: 0 runs setup once, 1 and 2 are attack patterns, and 3
    /// is the dying state.
    /// </summary>
    public int skill = 0;

    public int bossMaxHp = 1000;
    public int bossHp = 1000;
    int skillAmount = 2;
    /// <summary>
    /// Two HP markers, one per stage. Clearing a stage hides entry skillAmount − skill, so clearing
    /// stage one hides index 1 (the lower star, y 3.0) and clearing stage two hides index 0.
    /// </summary>
    GameObject[] skillStar = new GameObject[2];

    public GameObject skillStarPic;

    public GameObject Tako01;
    public GameObject Tako02;

    private GameObject BlackBG;

    void Start() {
        gameObject.GetComponent<ParticleSystem>().enableEmission = false;
        // A hidden scene copy of the prefab, which phase two shows and Dead hides again.
        BlackBG = Instantiate(Resources.Load<GameObject>("BossBlackBG"));
        BlackBG.SetActive(false);
    }

    private float spelling = 0;

    private float fightingTime = 0;
    private float hurtTime = 0;

    void Update() {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying &&
           stage4Function.Instance.bossFighting) {
            fightingTime += Time.deltaTime;
            // Each damaging hit sets hurtTime to 0.1, and it drains here without going below 0.
            // NoHurts keeps the flash going while it stays above 0.
            hurtTime = Mathf.Clamp01(hurtTime - Time.deltaTime);
            // Seconds left in the attack pose. While this is positive the "attack" flag stays on
            // and the boss can be damaged.
            if (spelling > 0) {
                spelling -= Time.deltaTime;
                gameObject.GetComponent<Animator>().SetBool("attack", true);
            } else {
                gameObject.GetComponent<Animator>().SetBool("attack", false);
            }
            switch (skill) {
                // Runs in a single frame, because skill1Setting raises skill to 1. The stars are
                // placed 0.4 units apart, going down from y 3.4.
                case 0:
                    for (int i = 0; i < skillAmount; i++) {
                        skillStar[i] = objPool.GetInstance().GetObj(skillStarPic,
                            new Vector3(5.8f,3.4f- i*0.4f, 0f), Quaternion.Euler(0, 0, 0));
                    }
                    skill1Setting();
                    break;
                case 1:
                    skill1(); break;
                case 2:
                    skill2(); break;
                default: break;
            }
            // Example: 425 of 850 HP fills the bar to 0.5.
            Hpbar.fillAmount = (float)bossHp / (float)bossMaxHp;
        }
    }
    /// <summary>
    /// Starts at 1, so the first stage-one spawn (when loopTime passes 6) comes 5 s into that
    /// stage. It is reset to 0 for stage two.
    /// </summary>
    float loopTime = 1;

    private void OnTriggerStay2D(Collider2D col) {
        if (col.tag == "PlayerBullet") {
            // A hit outside the vulnerable window still removes the bullet below but leaves bossHp
            // unchanged.
            if (gameObject.GetComponent<Animator>().GetBool("attack") ||
                gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("ChestMonsterLook")) {
                hurtTime = 0.1f;
                Invoke("Hurts", 0f);
                bossHp--;
            }
            GameFunction.Instance.BubbleDead(col.gameObject);

            // Equality test, so it acts only on the hit that brings bossHp to exactly 0 in the
            // current stage.
            if (bossHp == 0) {
                GameFunction.Instance.DeadAnime(gameObject, 5);
                SourceFunction.Instance.BossDeadBombSound();
                skillStar[skillAmount - skill].SetActive(false);
                for (int i = 0; i < 12; i++) {
                    Instantiate(GameFunction.Instance.item_heart, new Vector3(transform.position.x + Random.Range(-1f, 1f),
                        transform.position.y + Random.Range(-0.5f, 1.5f), 0), Quaternion.Euler(0, 0, 0));
                    Instantiate(GameFunction.Instance.item_star, new Vector3(transform.position.x + Random.Range(-1f, 1f),
                        transform.position.y + Random.Range(-0.5f, 1.5f), 0), Quaternion.Euler(0, 0, 0));
                }
                skill++;
                switch (skill) {
                    case 2:
                        // Stage-two HP and the backdrop arrive 2.5 s later through skill2Setting.
                        // fightingTime restarts from 0 here, so skill2 fires nothing for its first
                        // 6 s.
                        Invoke("skill2Setting", 2.5f);
                        gameObject.GetComponent<Animator>().SetTrigger("look");
                        GameFunction.Instance.ClearEnemy();
                        Destroy(GetComponent<ShotToTarget>());
                        fightingTime = 0; loopShot = 0; loopTime = 0;
                        break;
                    case 3:
                        // Ten seconds of attack pose keep "attack" on until Dead runs 1.5 s later
                        // and sets spelling to 0.
                        spelling = 10;
                        gameObject.GetComponent<ParticleSystem>().enableEmission = true;
                        Invoke("Dead", 1.5f);
                        break;
                    default:break;
                }
            }
        }
    }

    void skill1Setting() {
        bossMaxHp = 850;
        bossHp = bossMaxHp;
        gameObject.GetComponent<Animator>().SetTrigger("look");
        skill++;
        GetComponent<ShotToTarget>().enabled = true;
    }

    void skill1() {
        loopTime += Time.deltaTime;
        // Once fightingTime reaches 2 and loopTime passes 5.5, spelling is refreshed to 2.5 every
        // frame. When loopTime passes 6, five Tako01 spawn and loopTime resets, which leaves about
        // 3 s of vulnerability in each cycle of about 6 s.
        if (fightingTime >= 2 && loopTime > 5.5f) {
            spelling = 2.5f;
            if (loopTime > 6) {
                Instantiate(Tako01, transform.position, transform.rotation);
                Instantiate(Tako01, transform.position, transform.rotation);
                Instantiate(Tako01, transform.position, transform.rotation);
                Instantiate(Tako01, transform.position, transform.rotation);
                Instantiate(Tako01, transform.position, transform.rotation);
                loopTime = 0;
            }
        }
    }

    void skill2Setting() {
        BlackBG.SetActive(true);
        Instantiate(Tachie, new Vector3(5.1f, 3.38f, 0), transform.rotation);
        bossMaxHp = 750;
        bossHp = bossMaxHp;
    }

    void skill2() {
        loopTime += Time.deltaTime;
        if (fightingTime >= 6 && loopTime > 4) {
            spelling = 2;
            int k = 6;
            SourceFunction.Instance.shotBulletsSound();
            for (int j = 0; j < k; j++) {
                // 180 / k is integer division (30) and both bounds are ints, so Random.Range
                // returns an int from 30j to 30j+29. The six Tako02 spread over 0–180°, one in
                // each 30° sector.
                TargetShoot(transform.position, Tako02, Random.Range(j * (180 / k), (180 / k) + j * (180 / k)));
            }
            loopTime = 0;
        }
    }

    int loopShot = 0;
    /// <summary>
    /// Spawns the object 0.5 units from Start in the direction of angle, rotated to that angle.
    /// </summary>
    void TargetShoot(Vector3 Start, GameObject bullets, float angle) {
        float x = 0;
        float y = 0;
        float shotR = 0.5f;
        x = shotR * Mathf.Cos(angle * Mathf.Deg2Rad);
        y = shotR * Mathf.Sin(angle * Mathf.Deg2Rad);

        Vector3 pos = new Vector3(x, y, 0) + Start;
        Instantiate(bullets, pos, Quaternion.Euler(0, 0, angle));
    }

    void spellingAction() {
        // Gives a 1.5 s attack window.
        spelling = 1.5f;
    }

    void Hurts() {
        // Tints only while the object is tagged "Enemy". Dead retags it "BackGround", which stops
        // new tints.
        if (gameObject.tag == "Enemy")
            gameObject.GetComponent<SpriteRenderer>().color = new Vector4(1, 0.5f, 0.5f,
                gameObject.GetComponent<SpriteRenderer>().color.a);
        Invoke("NoHurts", 0.05f);
    }
    void NoHurts() {
        gameObject.GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1,
            gameObject.GetComponent<SpriteRenderer>().color.a);
        // Re-arms the flash every 0.05 s until hurtTime drains, which gives a red/white flicker.
        if (hurtTime > 0)
            Invoke("Hurts", 0.05f);
    }

    void Dead() {
        BlackBG.SetActive(false);
        spelling = 0;hurtTime = 0;
        GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, 1);
        GetComponent<Animator>().SetBool("opening", true);
        GameFunction.Instance.ClearEnemy();
        GameFunction.Instance.DeadAnime(gameObject, 8);
        SourceFunction.Instance.BossDeadBombSound();
        GetComponent<ParticleSystem>().enableEmission = false;
        // Retagging the object and clearing bossFighting stop Update's logic. Destroy(this)
        // removes only this component and leaves the object for the death animation.
        gameObject.tag = "BackGround";
        stage4Function.Instance.bossFighting = false;
        stage4Function.Instance.dialogSchedule = 10;
        Destroy(this);
    }
}
