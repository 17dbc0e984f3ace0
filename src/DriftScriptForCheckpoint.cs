/*
 * Handles damage on checkpoint levels. Awake swaps the drift slider for a checkpoint counter
 * showing chkpointval. Each frame, while damage is enabled, a damage value over 100 schedules game
 * over once, and anything below fills the damage image as a fraction of 100.
 */
using UnityEngine;
using UnityEngine.UI;

public class DriftScriptForCheckpoint : MonoBehaviour {

	public GameObject slider;
	public bool once;
	public Image damageImage;
	public bool damage;
    public GameObject checkpointBox;
    public Text checkpointCount;
	public int chkpointval;
	/// <summary>
	/// Assigned in Start, so it is null before this component starts.
	/// </summary>
	public static DriftScriptForCheckpoint driftScriptForCheckpoint;

	void Awake()
	{
		slider.SetActive (false);
        checkpointBox.SetActive(true);
        checkpointCount.text = chkpointval.ToString();
    }
	void Start () {
		RCC_CarControllerV3.carDamage = 0;
		driftScriptForCheckpoint = this;
	}

	// Update is called once per frame
	void Update () {
		if (damage) {

			if (RCC_CarControllerV3.carDamage > 100 && !once) {
					Invoke ("CallGameover", 2f);
				// Latching once stops Invoke being queued again on later frames while damage stays
				// above 100.
				once = true;

			} else {
				// This runs again after once is set, so the gauge keeps tracking damage, for
				// example 150 gives 1.5.
				damageImage.fillAmount = Mathf.RoundToInt (RCC_CarControllerV3.carDamage) / 100f;
			}
		}
	}

	void CallGameover ()
	{
		GameManagerScript.Instance.GameOverFunc ();
	}
}
