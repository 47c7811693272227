/*
 * Moves a projectile along a gravity arc whose launch kind comes from the z coordinate it spawns
 * at, which is then flattened to 0. Start picks a random starting velocity for that mode. While
 * the game is playing, Update adds a falling term that grows by 2.1 units per second each second,
 * and it destroys the object once it drops below y -5. A mode 2 projectile that touches an Enemy2
 * splits into two mode 3 copies.
 */
using UnityEngine;

public class ParabolaBullets : MonoBehaviour {

    public float moveX;
    public float moveY;
    /// <summary>
    /// Accumulated downward speed. Start resets it to 0, and Update lowers it only while the game
    /// is playing.
    /// </summary>
    public float gravityY;
    public int mode;        //0:shoot down, 1:shoot right, 2:lighting self

    void Start () {

        gravityY = 0;
        // The spawn z carries the mode, so z 3 gives mode 3. The int cast truncates, so z 2.7
        // gives mode 2.
        mode = (int)transform.position.z;
        transform.position = new Vector3(transform.position.x, transform.position.y, 0);

        switch (mode)
        {
            // Launches upward with a random sideways speed between -1.875 and 1.3.
            case 0:
                moveX = Random.Range(-1.875f, 1.3f);
                moveY = Random.Range(4.375f, 5.625f);
                break;
            case 1:
                moveX = Random.Range(3.75f, 5f);
                moveY = Random.Range(0.625f, 1.875f);
                break;
            // Mode 2 starts at rest and only falls.
            case 2:
                break;
            case 3:
                moveX = Random.Range(-1.3f, 1.3f);
                moveY = Random.Range(3.125f, 4.375f);
                break;
        }

    }
	
	// Update is called once per frame
	void Update () {

		if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            // For mode 0 with moveY 5: after one second of play gravityY is -2.1, so vertical
            // speed is 2.9, and the arc turns downward after about 2.4 s.
            gravityY -= 2.1f * Time.deltaTime;
            switch (mode)
            {
                case 0:
                    transform.position += new Vector3(moveX * Time.deltaTime, (moveY+gravityY) * Time.deltaTime, 0);
                    if (transform.position.y < -5)
                        Destroy(gameObject);
                    break;
                case 1:
                    transform.position += new Vector3(0, gravityY * Time.deltaTime, 0);
                    // Mode 1 moves at moveX along its own rotated right axis, so its heading
                    // follows the spawn rotation, while it falls straight down in world space.
                    transform.position += transform.right.normalized * moveX * Time.deltaTime;
                    if (transform.position.y < -5)
                        Destroy(gameObject);
                    break;
                case 2:
                    transform.position += new Vector3(0, gravityY * Time.deltaTime, 0);
                    if (transform.position.y < -5)
                        Destroy(gameObject);
                    break;
                case 3:
                    transform.position += new Vector3(moveX * Time.deltaTime, (moveY + gravityY) * Time.deltaTime, 0);
                    if (transform.position.y < -5)
                        Destroy(gameObject);
                    break;
            }
            



        }

    }

    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.tag == "Enemy2" && mode == 2)
        {
            // Clones spawn at z 3, so their Start reads mode 3 and gives each one its own random
            // arc; Start also resets their gravityY to 0.
            Instantiate(gameObject, new Vector3(transform.position.x, transform.position.y, 3), transform.rotation);
            Instantiate(gameObject, new Vector3(transform.position.x, transform.position.y, 3), transform.rotation);
            Destroy(gameObject);

        }

        if (col.tag == "ClearWall")
        {
            // ClearWall plays the death effect and removes the projectile in any mode.
            GameFunction.Instance.DeadAnime(gameObject, 0.6f);
            Destroy(gameObject);
        }

    }




}
