using UnityEngine;

/// <summary>
/// Orbits the "S4Boss" object using radiusX/radiusY, angle and angleIncrease from the base class;
/// destroys itself once that object is gone.
/// </summary>
public class S4Skill7Tako : CycleMove_center {

    public bool sound;
    public float angleAcceleration;//移动速度的额外加速度(基础攻击对速度无影响)
    public float radiusXadd;//转动半径的额外加速度(基础攻击对半径无影响)
    public float radiusYadd;//转动半径的额外加速度(基础攻击对半径无影响)
    public float radiusXmax=1;//转动半径最大值
    public float radiusYmax=1;//转动半径最大值
    private GameObject target;//目标
    private GameObject parent;//子弹父节点
    private GameObject clone;//克隆子弹
    private float loopTime = 0;//出Loop射击的计时
    private float loopTimeMax=1;//出Loop射击的计时最大值
    // Use this for initialization
    void Start () {
        parent = GameObject.Find("S4Boss");//移动子弹的父节点
        center = parent.transform.position;//移动的中心设为子弹父节点的中心
        transform.position = new Vector3(radiusX * Mathf.Cos(angle * Mathf.Deg2Rad), radiusY * Mathf.Sin(angle * Mathf.Deg2Rad), 0) + center;//随着半径和角度以及中心点改变自身的坐标点
        target = GameObject.Find("MolaPlayer");//找寻目标
    }

    // Update is called once per frame
    void Update () {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            CycleMoving();//移动的方法
            shot();//loop射击方法
            curLifeTime += Time.deltaTime;//个人寿命计时
        }        
    }

    private void shot()
    {
        loopTime += Time.deltaTime;//loop射击计时
        // Fires only after 9 seconds of life, once per loopTimeMax seconds, and only while tagged
        // "Enemy".
        if (curLifeTime > 9 && loopTime > loopTimeMax && gameObject.tag == "Enemy")
        {
            // Three bullets 20 degrees apart, centred on the current orbit angle rather than aimed
            // at the player.
            TargetShoot(transform.position, "cycleBullet_ink", angle + 20, 0, 0);
            TargetShoot(transform.position, "cycleBullet_ink", angle, 0, 0);
            TargetShoot(transform.position, "cycleBullet_ink", angle - 20, 0, 0);
            if (curLifeTime > 40)
            {
                // Shrinks by 1.6 times one frame's deltaTime per volley, not per second, so it
                // speeds up gradually; at 60 fps about 0.027 per volley, reaching the 0.5 floor
                // after roughly 19 volleys.
                loopTimeMax = Mathf.Clamp(loopTimeMax - 1.6f * Time.deltaTime, 0.5f, 3);//出LOOP子弹的频率越来越快
            }
            loopTime = 0;
            if (sound)
            {
                SourceFunction.Instance.shotBulletsSound();
            }    
        }
    }


    //======圆周运动的计算
    private void CycleMoving()
    {
        // Checked every frame so the part follows the boss and removes itself when the boss is
        // destroyed.
        if (parent)
        {
            center = parent.transform.position;
        }
        else
        {
            Destroy(gameObject);
        }
        transform.position = new Vector3(radiusX * Mathf.Cos(angle * Mathf.Deg2Rad), radiusY * Mathf.Sin(angle * Mathf.Deg2Rad), 0) + center;//转动角的值改变, 对应坐标转动
        // Repeat keeps angle within 0 to 360 so the 90 and 270 checks in Turn stay meaningful.
        angle = Mathf.Repeat(angle += angleIncrease * Time.deltaTime, 360);//当前角的数值 = 自己的角度加上 角度改变量 并数值限定在0-360度 * Time.deltaTime
        angleIncrease += angleAcceleration * Time.deltaTime;//角度的变化加上角度速度，并作为当前的速度实现, * Time.deltaTime
        // Clamped to 0..radiusXmax, so a negative radiusXadd shrinks the orbit down to zero at
        // most.
        radiusX = Mathf.Clamp(radiusX + radiusXadd * Time.deltaTime, 0, radiusXmax);//转动的半径X增量,随着时间增加
        radiusY = Mathf.Clamp(radiusY + radiusYadd * Time.deltaTime, 0, radiusYmax);//转动的半径Y增量,随着时间增加
    }
    //========圆周运动的计算
    //X轴方向反转
    private void Turn()
    {
        if (turnAroundX)
        {
            if (angle >90 && transform.localScale.x < 0)//角度大于90并且X方向的scale为负数的时候
            {
                transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
            }
            if (angle > 270 && transform.localScale.x > 0)//角度大于270并且X方向的scale为正数的时候
            {
                transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
            }
        }
    }
    //========执行自身的生命的方法
    private void Dead()
    {
        if (curLifeTime >= lifeTime)
        {
            Destroy(gameObject);
        }
    }
    //======自身回收时的回收本脚本的方法
    private void OnDisable()
    {
        // Removes only this script, leaving the GameObject to whatever disabled it.
        Destroy(this);
    }
    //发射子弹(主角在发射子弹中正常发射)
    private void TargetShoot(Vector3 Start, string bullets, float angle, float speed, float distance)//先输入你子弹出现的起始位置,并根据角度的正弦余弦来判断需要加上的x,y,以距离distance乘得到偏移量,但偏移量distance不会用于距离计算,是为了加上位置
    {   
        float x = distance * Mathf.Cos(angle * Mathf.Deg2Rad);
        float y = distance * Mathf.Sin(angle * Mathf.Deg2Rad);
        Vector3 targetPos = new Vector3(x, y, 0) + Start;//起始位置+偏移量生成世界坐标中的位置
        clone = objPool.GetInstance().GetObj(bullets, targetPos, Quaternion.Euler(0, 0, angle));//在对象池中加载子弹 （子弹名，子弹的位置，子弹的方向)
        // AddComponent on a pooled object adds another forwardMove on each reuse, so the settings
        // go to the one just added.
        forwardMove mover = clone.AddComponent<forwardMove>();
        mover.moveSpeed = speed;//加载moveSpeed的值
        mover.varietyStartTime = 5;//加载varietyStartTime的值
        mover.varietyEndTime = 8;//加载varietyEndTime的值
        mover.acceleration = 0.4f;
    }

    //旋转面向角度
    private float GetAngle(Vector3 a, Vector3 b)
    {
        if (a.x == b.x && a.y ==b.y)
        {
            return 0;
        }
        b = b - a;
        b.z = 0;
        // Rad2Deg converts radians to degrees; Acos gives 0 to 180, so the y sign picks the lower
        // half, e.g. (0,-1) gives 270.
        float angle = Mathf.Acos(b.x / b.magnitude) * Mathf.Rad2Deg;
        return b.y >= 0 ? angle : 360 - angle;
    }
}
