/*
 * Enables a level-select button when its level is within the saved unlocked count, hiding child 0
 * and showing child 1. The count is read once in Start and compared every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelIconController : MonoBehaviour {
	public int level;
	int levelsUnlocked;
	// Use this for initialization
	void Start () {
		levelsUnlocked = PlayerPrefs.GetInt ("jeepLevelCompleted", 1);
	}
	
	// Update is called once per frame
	void Update () {
		// Example: with 3 unlocked, levels 1–3 are clickable and level 4 is not.
		if (level <= levelsUnlocked) {
			GetComponent<Button> ().enabled = true;
			if (transform.childCount > 0) {
				transform.GetChild (0).gameObject.SetActive (false);
			}
			gameObject.transform.GetChild (1).gameObject.SetActive (true);
		} else {
			GetComponent<Button> ().enabled = false;
		}
	}
}
