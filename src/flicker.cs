/*
 * Blinks the sprite without using Update: two repeating invokes share a 0.5 s period, offset by
 * 0.25 s.
 */
using UnityEngine;

public class flicker : MonoBehaviour {

    private float repeatTime = 0.5f;
    private float OriginalColoA;

    void Start () {
        // flicker0 drops alpha to a tenth of the starting alpha at 0, 0.5, 1 s and so on, and
        // flicker1 restores it at 0.25, 0.75 s, so each state lasts 0.25 s.
        OriginalColoA = GetComponent<SpriteRenderer>().color.a;
        repeatTime = 0.5f;
        InvokeRepeating("flicker0", 0, repeatTime);
        InvokeRepeating("flicker1", repeatTime * 0.5f, repeatTime);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void flicker0() {
        GetComponent<SpriteRenderer>().color = new Vector4(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g,
    GetComponent<SpriteRenderer>().color.b, OriginalColoA * 0.1f);

    }

    void flicker1()
    {
        GetComponent<SpriteRenderer>().color = new Vector4(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g,
    GetComponent<SpriteRenderer>().color.b, OriginalColoA);

    }
}
