/*
 * Every shotTime_loop seconds of play, spawns a 12-bullet shape of pooled bullet_Black bullets at
 * a random height, each with forwardMove speed bulletSpeed. The shape is a small cluster plus a
 * vertical line of five. A random mode may then add a second copy joined by a short line of
 * bullets. quarterPosDown holds the shape's offsets, and each volley copies it or its flipped form
 * into quarterPos.
 */
using UnityEngine;

public class ShotMusicNote : MonoBehaviour {
    //1.出子彈
    public GameObject bullet_Black;
    public GameObject bullet_White;

    public float shotTime_loop = 2f;
    public float bulletSpeed = -2f;

    public float shotTime_line = .1f;
    public float bulletSpeed_line = -2f;

    private GameObject[] clone = new GameObject[2];
    private float[] loopTime = new float[2];
    private Vector3 centerPos;
    private Vector3[] quarterPosUp = new Vector3[12];
    private Vector3[] quarterPosDown = new Vector3[12]{
            new Vector3(-0.647f, 0.263f, 0f),new Vector3(-0.900f, -0.024f, 0f),new Vector3(-0.643f, -0.282f, 0f),
            new Vector3(-0.290f, -0.227f, 0f),new Vector3(-0.283f, 0.289f, 0f),new Vector3(-0.048f, 0.023f, 0f),
            new Vector3(-0.453f, 0.013f, 0f),new Vector3(0.04f, 0.34f, 0f),new Vector3(0.04f, 0.69f, 0f),
            new Vector3(0.04f, 1.04f, 0f),new Vector3(0.04f, 1.39f, 0f),new Vector3(0.04f, 1.74f, 0f)};
    private Vector3[] quarterPos = new Vector3[12];
    private Vector3[] eighthPos2x_down = new Vector3[27];

    // Use this for initialization
    void Start () {
        // Captured once, so later movement of the shooter does not shift where shapes appear.
        centerPos = transform.position;
        for (int i = 0; i < quarterPos.Length; i++) {
            // quarterPosUp is quarterPosDown negated, flipping the shape through the origin.
            quarterPosUp[i] = quarterPosDown[i] * -1f;
        } 
	}
	
	// Update is called once per frame
	void Update () {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            //1.出子彈
            loopTime[0] += Time.deltaTime;
            if (loopTime[0] > shotTime_loop)
            {
                // Random.Range with ints excludes the maximum, so mode is 0, 1 or 2 and the height
                // is one of -2, -1.5 … 1.5.
                int mode = UnityEngine.Random.Range(0, 3);
                Vector3 cenPos = new Vector3(0, UnityEngine.Random.Range(-4, 4) * 0.5f, 0);

                //cenPos和quarterPos 的關係
                if (cenPos.y < 0)
                {
                    // In the lower half, quarterPos equals quarterPosDown, whose line runs upward
                    // to y 1.74. Otherwise the negated copy runs downward, so the line points
                    // toward the middle.
                    for (int i = 0; i < quarterPos.Length; i++)
                    {
                        quarterPos[i] = quarterPosUp[i] * -1f;
                    }
                }
                else{
                    for (int i = 0; i < quarterPos.Length; i++)
                    {
                        quarterPos[i] = quarterPosDown[i] * -1f;
                    }
                }               

                //1.原型: 各變化圖形的基底
                for (int i = 0; i < quarterPos.Length; i++)
                {
                    // The base shape is spawned in every mode; mode 2 has no case and fires only
                    // these 12.
                    clone[0] = objPool.GetInstance().GetObj(bullet_Black, centerPos + quarterPos[i] + cenPos, transform.rotation);
                    clone[0].AddComponent<forwardMove>().moveSpeed = bulletSpeed;
                }                

                switch (mode)
                {
                    case 0://1.原型 +　波浪
                        for (int i = 0; i < quarterPos.Length; i++)
                        {
                            // Mode 0 repeats the shape 1.5 right and 0.5 up.
                            clone[0] = objPool.GetInstance().GetObj(bullet_Black, centerPos + quarterPos[i] + cenPos + new Vector3(1.5f,.5f, 0f), transform.rotation);
                            clone[0].AddComponent<forwardMove>().moveSpeed = bulletSpeed;
                        }                        
                        for (int i = 1; i < 4; i++)
                        {
                            // Three bullets step from the line's end, quarterPos[11], by (0.375,
                            // 0.125). A fourth step would land on (1.5, 0.5), the copy's matching
                            // point, so they fill the gap between the two lines.
                            clone[0] = objPool.GetInstance().GetObj(bullet_Black, centerPos + quarterPos[11] + cenPos + new Vector3(0.375f * i, 0.125f * i, 0), transform.rotation);
                            clone[0].AddComponent<forwardMove>().moveSpeed = bulletSpeed;
                        }
                        break;
                    case 1://1.原型 +　外斜線 + ■
                        for (int i = 0; i < quarterPos.Length; i++)
                        {
                            // Mode 1 does the same with the copy 0.5 lower and the joining steps
                            // sloping down.
                            clone[0] = objPool.GetInstance().GetObj(bullet_Black, centerPos + quarterPos[i] + cenPos + new Vector3(1.5f, -0.5f, 0f), transform.rotation);
                            clone[0].AddComponent<forwardMove>().moveSpeed = bulletSpeed;
                        }
                        for (int i = 1; i < 4; i++)
                        {
                            clone[0] = objPool.GetInstance().GetObj(bullet_Black, centerPos + quarterPos[11] + cenPos + new Vector3(0.375f * i, -0.125f * i, 0), transform.rotation);
                            clone[0].AddComponent<forwardMove>().moveSpeed = bulletSpeed;
                        }
                        break;
                }

                // One sound per volley; modes 0 and 1 fire 27 bullets, mode 2 fires 12.
                SourceFunction.Instance.shotBulletsSound();
                loopTime[0] = 0;
            }
        }
	}
}
