using UnityEngine;

/// <summary>
/// Blinks every 0.8 s by switching the sprite between white-opaque and white-transparent.
/// </summary>
public class Shinging : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Invoke("Shining",0.8f);
	}
	
	// Update is called once per frame
	void Update () {
	}

    void Shining() {
        // Exact alpha checks only match 0 or 1. Any other starting alpha never toggles, although
        // the reschedule still happens.
        if (GetComponent<SpriteRenderer>().color.a == 1) {
        GetComponent<SpriteRenderer>().color = new Color(1,1,1,0f);
        }else if (GetComponent<SpriteRenderer>().color.a == 0) {
            GetComponent<SpriteRenderer>().color = new Color(1,1,1,1f);
        }
        Invoke("Shining",0.8f);
    }
}
