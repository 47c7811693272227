/*
 * Drives a talking character's portrait in dialogue. The body sprite has brow, eye and mouth
 * renderers whose sprites the setters swap from the arrays, plus seven emote objects that are
 * switched on and off. Awake publishes the component as Instance, picks the speaking and idle
 * spots by stage, and places the portrait at the idle spot. SetSayUp and SetSayDown switch between
 * the speaking look (full color, Talk2 layer, moving to posUp) and the idle look (half gray, Talk
 * layer, moving to posDown).
 */
using UnityEngine;

public class OrangeCharacterFunction : MonoBehaviour
{
    public Sprite[] brow = new Sprite[4];
    public Sprite[] eye = new Sprite[4];
    public Sprite[] mouth = new Sprite[5];
    public GameObject[] emote = new GameObject[7];

    public SpriteRenderer currentBrow = new SpriteRenderer();
    public SpriteRenderer currentEye = new SpriteRenderer();
    public SpriteRenderer currentMouth = new SpriteRenderer();

    public Vector3 posUp, posDown;
    public GameObject[] childen;

    /// <summary>
    /// Set in Awake to the most recently woken instance.
    /// </summary>
    public static OrangeCharacterFunction Instance;

    private float colorA;
    void Awake()
    {
        Instance = this;
        // Stage 1 puts the portrait on the right, and other stages mirror it to the left. The idle
        // spot is offset down and outward; stage 1 gives posDown (4.8, -1.3, 0), and other stages
        // give (-5, -1.5, 0).
        if (GameFunction.Instance.stage == 1) 
        {
            posUp = new Vector3(4, -1, 0);
            posDown = posUp + new Vector3(0.8f, -0.3f, 0); 
        }
        else 
        {
            posUp = new Vector3(-4, -1, 0);
            posDown = posUp+ new Vector3(-1, -0.5f, 0);
        }
        transform.position = posDown;
    }
    // Start is called before the first frame update
    void Start()
    {
        colorA = GetComponent<SpriteRenderer>().color.a;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SetSayUp()
    {
        // Alpha is reread from the body on each call, so a fade applied elsewhere is kept while
        // the tint changes.
        colorA = GetComponent<SpriteRenderer>().color.a;
        GetComponent<SpriteRenderer>().sortingLayerName = "Talk2";
        gameObject.GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, colorA);
        currentBrow.GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, colorA);
        currentEye.GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, colorA);
        currentMouth.GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, colorA);

        // MoveTowards moves at most 0.2 units per call, so the portrait reaches posUp only when
        // this is called repeatedly, such as once each frame.
        transform.position = Vector3.MoveTowards(transform.position, posUp, 0.2f);
        // Expects at least nine children, each with a SpriteRenderer; GetChild throws for an index
        // past the last child.
        for (int child = 0; child < 9; child++)
        {
            gameObject.transform.GetChild(child).GetComponent<SpriteRenderer>().sortingLayerName = "Talk2";
        }
    }

    public void SetSayDown()
    {
        colorA = GetComponent<SpriteRenderer>().color.a;
        GetComponent<SpriteRenderer>().sortingLayerName = "Talk";
        gameObject.GetComponent<SpriteRenderer>().color = new Vector4(0.5f, 0.5f, 0.5f, colorA);
        currentBrow.GetComponent<SpriteRenderer>().color = new Vector4(0.5f, 0.5f, 0.5f, colorA);
        currentEye.GetComponent<SpriteRenderer>().color = new Vector4(0.5f, 0.5f, 0.5f, colorA);
        currentMouth.GetComponent<SpriteRenderer>().color = new Vector4(0.5f, 0.5f, 0.5f, colorA);
        // Going idle also hides every emote.
        for (int i = 0; i < emote.Length; i++)
        {
            emote[i].SetActive(false);
        }

        transform.position = Vector3.MoveTowards(transform.position, posDown, 0.2f);
        for (int child = 0; child < 9; child++)
        {
            gameObject.transform.GetChild(child).GetComponent<SpriteRenderer>().sortingLayerName = "Talk";
        }
    }

    /// <summary>
    /// Each setter uses a fixed index, so the brow, eye, mouth and emote arrays must be filled in
    /// this order.
    /// </summary>
    public void SetBrowSmile()
    {
        currentBrow.sprite = brow[0];
    }
    public void SetBrowNormal()
    {
        currentBrow.sprite = brow[1];
    }
    public void SetBrowUnhappy()
    {
        currentBrow.sprite = brow[2];
    }
    public void SetBrowAngry()
    {
        currentBrow.sprite = brow[3];
    }

    public void SetEyeHappy()
    {
        currentEye.sprite = eye[0];
    }
    public void SetEyeMimi()
    {
        currentEye.sprite = eye[1];
    }
    public void SetEyeNormal()
    {
        currentEye.sprite = eye[2];
    }
    public void SetEyeUnhappy()
    {
        currentEye.sprite = eye[3];
    }

    public void SetMouthHappy()
    {
        currentMouth.sprite = mouth[0];
    }
    public void SetMouthSmile()
    {
        currentMouth.sprite = mouth[1];
    }
    public void SetMouthNormal()
    {
        currentMouth.sprite = mouth[2];
    }
    public void SetMouthUnhappy()
    {
        currentMouth.sprite = mouth[3];
    }
    public void SetMouthO()
    {
        currentMouth.sprite = mouth[4];
    }

    /// <summary>
    /// Shows or hides one emote without touching the others; clearEmote hides them all.
    /// </summary>
    public void SetEmoteHappy(bool trueOrFalse)
    {
        emote[0].SetActive(trueOrFalse);
    }
    public void SetEmoteFrustrated(bool trueOrFalse)
    {
        emote[1].SetActive(trueOrFalse);
    }
    public void SetEmoteAwkward(bool trueOrFalse)
    {
        emote[2].SetActive(trueOrFalse);
    }
    public void SetEmoteAngry(bool trueOrFalse)
    {
        emote[3].SetActive(trueOrFalse);
    }
    public void SetEmoteBroken(bool trueOrFalse)
    {
        emote[4].SetActive(trueOrFalse);
    }
    public void SetEmoteQuest(bool trueOrFalse)
    {
        emote[5].SetActive(trueOrFalse);
    }
    public void SetEmoteExclamation(bool trueOrFalse)
    {
        emote[6].SetActive(trueOrFalse);
    }
    public void clearEmote()
    {
        for (int i = 0; i < emote.Length; i++)
            emote[i].SetActive(false);
    }
}
