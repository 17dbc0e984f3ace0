/*
 * Loading screen. It fills a slider at loadTime per second, shows one interstitial ad past 0.6,
 * and at 0.95 loads a scene chosen from the saved SceneVal and Level values.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class loadingGamePlay : MonoBehaviour {
	public Slider loadSlider;
	public float loadTime;
	int sVal;
	int  lvl;
	bool once;
	public Image colorImage;

	void Start () {
	
		loadSlider.value = 0;
		once = false;
		GoogleMobileAdsScript.Instance.RequestInterstitial();
		sVal = PlayerPrefs.GetInt ("SceneVal", 0);
		lvl = PlayerPrefs.GetInt ("Level", 1);
	}

	// Update is called once per frame
	void Update () {
		
		// For example, with loadTime 0.5 the ad shows after about 1.2 s and the scene loads after
		// about 1.9 s.
		loadSlider.value += Time.deltaTime * loadTime;
		colorImage.fillAmount += Time.deltaTime * .11f;
		
		if (loadSlider.value >= .95f) {
			if (sVal == 0) {
				// SceneVal 0 means practice, whatever the level.
				SceneManager.LoadScene ("PracticeScene");
			} else {
				// Levels from 1 to 25 are split between two scenes. A level in neither list loads
				// nothing, and the screen stays here.
				if (lvl == 1 || lvl == 2 || lvl == 4 || lvl == 7 || lvl == 8 || lvl == 9 || lvl == 10 || lvl == 12 || lvl == 13 || lvl == 14 || lvl == 17 || lvl == 18 || lvl == 19 || lvl == 24) {
					SceneManager.LoadScene ("Scene1");
				} else if (lvl == 3 || lvl == 5 || lvl == 6 || lvl == 11 || lvl == 15 || lvl == 16 || lvl == 20 || lvl == 21 || lvl == 22 || lvl == 23 || lvl == 25) {
					SceneManager.LoadScene ("Scene2");
				}
			}
		} else if (loadSlider.value >= 0.6f && !once) { 

			// once keeps this to a single show. Another ad is requested straight after.
			GoogleMobileAdsScript.Instance.ShowInterstitial ();
			GoogleMobileAdsScript.Instance.RequestInterstitial ();
			once = true;
		}
	}
}
