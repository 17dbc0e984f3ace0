/*
 * Counts laps on a trigger collider and completes the level after the last lap. It also makes
 * frontBox solid 5 s after each pass.
 */
using UnityEngine;
using UnityEngine.UI;

public class LapScript : MonoBehaviour {

	public Text currentLapText;
	public Text totalLapsText;
	public int totalLapsVal;
	private int currentLap; 
	public GameObject LapsImage;
	public GameObject driftBar;
	public GameObject frontBox;

	void Start () {
		currentLap = 1;
		LapsImage.SetActive (true);
		driftBar.SetActive (false);
		driftBar.GetComponent<Slider> ().maxValue = 999f;
		currentLapText.text = currentLap.ToString();
		totalLapsText.text = totalLapsVal.ToString ();
		// Incremented after it is shown. With 3 laps it becomes 4, and the level completes on the
		// fourth trigger entry, when currentLap reaches 5.
		totalLapsVal++;
	}

	void OnTriggerEnter (Collider col)
	{
		if (currentLap < totalLapsVal)
			{
			// Shows the value before the increment below.
			currentLapText.text = currentLap.ToString();
			}

		currentLap++;
		// Each entry schedules its own delayed call, so repeated passes queue several calls.
		Invoke ("OnTrigger", 5f);
		if (currentLap > totalLapsVal) {
			Invoke ("LevelComp", 0.5f);
		}
	}

	void LevelComp ()
	{
		GameManagerScript.Instance.LevelCompleteFunc();
	}

	void OnTrigger(){
		frontBox.GetComponent<BoxCollider> ().isTrigger = false;
	}
}
