/*
 * Turns drifting into level progress and car damage into a loss. Each frame, a nonzero drift angle
 * from RCC_CarControllerV3 fills the slider, and a full slider completes the level. When damage is
 * enabled, a damage value over 100 ends the game, and below that it fills the damage image.
 */
using UnityEngine;
using UnityEngine.UI;

public class DriftScript : MonoBehaviour {

	public Slider slider;
	public float maxval;
	public bool once;
	public Image damageImage;
	public bool damage;
	/// <summary>
	/// Set in Start, so it is only valid after this component has started.
	/// </summary>
	public static DriftScript driftScript;
		

	void Start () {
		slider.value = 0;
		slider.maxValue = maxval;
		RCC_CarControllerV3.carDamage = 0;
		driftScript = this;
	}
	
	// Update is called once per frame
	void Update () {
		if(RCC_CarControllerV3.driftAngle != 0){
			// The slider grows per frame, not per second. With maxval 100, it takes 2000 drifting
			// frames to fill.
			slider.value = slider.value + 0.05f;

			if (slider.value >= slider.maxValue && !once) 
			{
				// once is shared with the damage branch, so only the first of level complete or
				// game over is scheduled.
				once = true;
				Invoke ("CallLevelComplete", 0.5f);
			}
		}


		if (damage) {
			
			if (RCC_CarControllerV3.carDamage > 100 && !once) {
				Invoke ("CallGameover", 2f);
				once = true;

			} else {
				// Damage is rounded, then scaled to 0 to 1. For example, 37.6 becomes 38, which
				// becomes 0.38.
				damageImage.fillAmount = Mathf.RoundToInt (RCC_CarControllerV3.carDamage) / 100f;
			}
		}
	}

	void CallLevelComplete()
	{
		GameManagerScript.Instance.LevelCompleteFunc ();
	}

	void CallGameover ()
	{
		GameManagerScript.Instance.GameOverFunc ();
	}
}
