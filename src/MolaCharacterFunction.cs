/*
 * Slides a dialogue character sprite between a raised, fully lit spot on the Talk2 layer and a
 * lowered, half-grey spot on the Talk layer, to mark who is speaking.
 */
using UnityEngine;

public class MolaCharacterFunction : MonoBehaviour
{
    public Vector3 posDown;
    public Vector3 posUp;
    public static MolaCharacterFunction Instance;

    private void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        posUp = new Vector3(-3.5f, -1f, 0);
        posDown = posUp + new Vector3(-0.8f, -0.3f, 0);
        transform.position = posDown;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetSayUp()
    {
        GetComponent<SpriteRenderer>().sortingLayerName = "Talk2";
        gameObject.GetComponent<SpriteRenderer>().color = new Vector4(1f, 1f, 1f, 1f);
        // MoveTowards moves at most 0.2 units per call. posDown is at (-4.3, -1.3, 0), about 0.85
        // from posUp, so a full move takes about five calls on successive frames.
        transform.position = Vector3.MoveTowards(transform.position, posUp, 0.2f);
    }

    public void SetSayDown()
    {
        GetComponent<SpriteRenderer>().sortingLayerName = "Talk";
        gameObject.GetComponent<SpriteRenderer>().color = new Vector4(0.5f, 0.5f, 0.5f, 1f);
        transform.position = Vector3.MoveTowards(transform.position, posDown, 0.2f);
    }
}
