using UnityEngine;

/// <summary>
/// 发射子弹
/// </summary>
public class forwardBullets_2 : MonoBehaviour
{
    //时间计算
    private float time;
    //发射角度
    private float shotAngle;
    // Start is called before the first frame update
    void Start()
    {
        // The spawn rotation is captured once; the side shots are fixed relative to it.
        shotAngle = transform.eulerAngles.z;
    }

    // Update is called once per frame
    void Update()
    {
        //状态修改
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            time += Time.deltaTime;
            // Fires about every 0.25 s after the first 0.25 s. It fires when the time just passed
            // a multiple of 0.25, so a slow frame may skip or repeat a volley.
            if (time > 0.25f && time % 0.25f <= Time.deltaTime)
            {
                // Fires a pair perpendicular to the heading, ±90 degrees, at speed 2. The trailing
                // 0 is passed through to TargetShoot.
                BulletsFunction.Instance.TargetShoot(transform.position,
                    BulletsFunction.Instance.forwardBullet_green[1], shotAngle +90, 2f, 0);
                BulletsFunction.Instance.TargetShoot(transform.position,
                    BulletsFunction.Instance.forwardBullet_green[1], shotAngle - 90, 2f, 0);
            }
        }
    }


}
