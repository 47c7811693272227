/*
 * Makes a sprite fade in from fully transparent and only then gives it a gameplay tag chosen by
 * enemyType. Both Start and OnEnable hide the sprite and tag it "BackGround". Update raises alpha
 * while the game is playing. When alpha reaches 1 it applies the final tag and removes this
 * component.
 */
using UnityEngine;

public class CreateMonsterPos : MonoBehaviour
{
    public enum EnemyType
    {
        Enemy,
        Bullet,
        WaterBullets,
        BackGround,
    }
    public EnemyType enemyType;
    public float speed;
    private Color color;              




    void Start()
    {
        color = GetComponent<SpriteRenderer>().color;
        // Keeps the sprite's own RGB and forces alpha to 0, so the fade always begins from
        // invisible.
        GetComponent<SpriteRenderer>().color = new Vector4(color.r, color.g, color.b, 0);
        gameObject.tag = "BackGround";


    }
	private void OnEnable()
	{
        color = GetComponent<SpriteRenderer>().color;
        GetComponent<SpriteRenderer>().color = new Vector4(color.r, color.g, color.b, 0);
        gameObject.tag = "BackGround";
    }

	void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            // Alpha climbs by speed per second of playing time. For example, speed 0.5 reaches
            // full opacity after 2 seconds.
            color = new Vector4(color.r, color.g, color.b, color.a + speed * Time.deltaTime);
            GetComponent<SpriteRenderer>().color = color;
        }

        if (color.a >= 1)
        {
            switch (enemyType)
            {
                case EnemyType.Enemy:
                    gameObject.tag = "Enemy";
                    break;
                case EnemyType.Bullet:
                    gameObject.tag = "EnemyBullet";
                    break;
                case EnemyType.WaterBullets:
                    gameObject.tag = "WaterBullets";
                    break;
                default:
                    gameObject.tag = "BackGround";
                    break;
            }

        // Only this component is destroyed, so the object keeps the tag set just above.
        Destroy(this);
        }
    }
    

}
