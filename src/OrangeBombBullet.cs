/*
 * Flies an orange bomb fragment along its right axis, under gravity, while the game is playing, at
 * a speed read from its spawn z. Touching the top clear wall spawns three more fragments.
 */
using UnityEngine;

public class OrangeBombBullet : MonoBehaviour
{

    // Use this for initialization
    public float speed;
    public float speedY;
    void Start()
    {
        speedY = Random.Range(-0.3f, 0.3f);
        // The spawner encodes the speed in z, and z is then zeroed so the fragment stays in the 2D
        // plane.
        speed = this.transform.position.z;
        transform.position = new Vector3(transform.position.x, transform.position.y, 0);
    }

    // Update is called once per frame
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {


            // Gravity of 1.8 units per second squared (0.0005 per frame per frame at 60 frames a second).
            speedY -= 1.8f * Time.deltaTime;
            this.transform.position += transform.right.normalized * speed * Time.deltaTime;
            transform.position += new Vector3(0, speedY * Time.deltaTime, 0);
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.name == "clearWallTop")
        {
            // Copies start at z -2, so their Start reads a speed of -2 and they move against their
            // right axis at 2 units per second.
            Instantiate(this.gameObject, new Vector3(Random.Range(-5f, 5f), 4, -2), transform.rotation);
            Instantiate(this.gameObject, new Vector3(Random.Range(-5f, 5f), 4, -2), transform.rotation);
            Instantiate(this.gameObject, new Vector3(Random.Range(-5f, 5f), 4, -2), transform.rotation);
        }

        if (col.tag == "ClearWall")
        {
            Destroy(this.gameObject);

        }
    }


}
