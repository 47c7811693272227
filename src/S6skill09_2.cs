/*
 * Swaps the sprite to picChange once changeTiming seconds have passed since enable. On disable it
 * restores the sprite recorded at Start, so a reused object starts with its original look.
 */
using UnityEngine;

public class S6skill09_2 : MonoBehaviour
{
    public Sprite picChange;
    public float changeTiming = 4f;
    private float startTiming;
    private bool isChange = false;
    private Sprite picOrigin;
    // Use this for initialization
    void Start()
    {
        startTiming = Time.time;
        SpriteRenderer mySpriteRenderer = GetComponent<SpriteRenderer>();
        picOrigin = mySpriteRenderer.sprite;
    }

    private void OnEnable()
    {
        startTiming = Time.time;
    }

    private void OnDisable()
    {
        isChange = false;
        GetComponent<SpriteRenderer>().sprite = picOrigin;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            skill09_2();
        }
    }

    void skill09_2()
    {

        // isChange limits the swap to once per activation and is cleared again in OnDisable.
        if (Time.time - startTiming > changeTiming && (!isChange))
        {
            GetComponent<SpriteRenderer>().sprite = picChange;
            isChange = true;
        }
        
    }
}
