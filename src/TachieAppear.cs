using UnityEngine;

/// <summary>
/// Shows the portrait, then destroys it after 5 seconds.
/// </summary>
public class TachieAppear : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            GameFunction.Instance.appearShow(this.gameObject, new Vector3(-4f, 4, 0), new Vector3(-3.5f, -6, 0), 7.5f, 0.8f);
            // Invoke is queued again every playing frame, though the first one to fire destroys
            // the object.
            Invoke("destroy", 5);
            
        }
    }
    void destroy()
    {
        Destroy(this.gameObject);
    }
}
