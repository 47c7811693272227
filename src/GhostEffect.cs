using UnityEngine;

/// <summary>
/// While openGhostEffect is on, leaves an afterimage of this object's sprite every spawnInterval
/// seconds. The afterimages come from objPool as copies of ghostPrefab, which carries GhostFade:
/// it fades them and hands them back to the pool.
/// </summary>
public class GhostEffect : MonoBehaviour
{
    public bool openGhostEffect;
    [Tooltip("殘影物件")]
    public GameObject ghostPrefab;
    [Tooltip("殘影間隔時間")]
    public float spawnInterval = 0.1f;
    [Tooltip("殘影顏色")]
    public Color ghostColor = new Vector4(1, 1, 1, 0.6f);

    float spawnTimer;

    void Update()
    {
        if (!openGhostEffect)
        {
            spawnTimer = 0;
            return;
        }
        spawnTimer += Time.deltaTime;
        if (spawnTimer >= spawnInterval)
        {
            spawnTimer = 0;
            GameObject ghost = objPool.GetInstance().GetObj(ghostPrefab, transform.position, transform.rotation);
            ghost.transform.localScale = transform.lossyScale;
            SpriteRenderer ghostSprite = ghost.GetComponent<SpriteRenderer>();
            ghostSprite.sprite = GetComponent<SpriteRenderer>().sprite;
            ghostSprite.color = ghostColor;
        }
    }
}
