/*
 * Holds lesson state that persists across scenes. Awake keeps the first instance alive through
 * scene loads and destroys the game objects of later copies. Retry reloads a scene chosen by
 * LessonNo: 0 loads Lesson1, 1 loads Lesson2, 2 through 6 load Lesson3, and 7 and 8 load Lesson7;
 * any other number loads nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LessonFunction : MonoBehaviour {
	public static LessonFunction Instance;
	/// <summary>
	/// bossFighting gates the boss's patterns and is turned on and off by the lesson scene and the
	/// boss.
	/// </summary>
	public bool OnLesson = false,bossFighting = false;
	public GameObject LessonFunctionObj;
	public bool stageBossFight,cheating;
	public bool trial;
	public int LessonNo = 1;


	// Use this for initialization
	void Awake () {
		if (Instance == null) {
			Instance = this;
			DontDestroyOnLoad (this);
		} else {
			if (this != Instance) {
				Destroy (this.gameObject);
			}
		}
	}

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void Retry() {
		switch (LessonNo) {
		case 0:
			SceneManager.LoadScene("Title/Lesson/Lesson1");
			break;
		case 1:
			SceneManager.LoadScene("Title/Lesson/Lesson2");
			break;
		case 2:
			SceneManager.LoadScene("Title/Lesson/Lesson3");
			break;
		case 3:
			SceneManager.LoadScene("Title/Lesson/Lesson3");
			break;
		case 4:
			SceneManager.LoadScene("Title/Lesson/Lesson3");
			break;
		case 5:
			SceneManager.LoadScene("Title/Lesson/Lesson3");
			break;
		case 6:
			SceneManager.LoadScene("Title/Lesson/Lesson3");
			break;
		case 7:
			SceneManager.LoadScene("Title/Lesson/Lesson7");
			break;
		case 8:
			SceneManager.LoadScene("Title/Lesson/Lesson7");
			break;
		}
    }

	void LessonSetActive() {
		LessonFunctionObj.SetActive(true);
	}
}
