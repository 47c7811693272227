using UnityEngine;

public class ChildDontRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Runs every frame and resets each child to world rotation 0. Children keep their
        // orientation while the parent turns.
        for (int i = 0; i < transform.childCount;i++){
            transform.GetChild(i).transform.eulerAngles = new Vector3(0, 0, 0);
            
        }	
	}
}
