/*
 * Runs the in-level flow of a driving game. Start reads the saved level, coins and music setting
 * from PlayerPrefs, sets drift handling, publishes itself as Instance and preloads an
 * interstitial. GameOverFunc and LevelCompleteFunc slow time and swing the camera, then after a
 * delay show their panel and an ad; completion also saves progress and adds coins. The button
 * handlers restart, leave, pause, resume and toggle sound, restoring time scale before each scene
 * load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;

public class GameManagerScript : MonoBehaviour {

	public GameObject notificationPanel;
	public GameObject GameOver;
	public GameObject LevelComplete;
	public GameObject PausePanel;
	public GameObject music;

	public static GameManagerScript Instance;
	int MusicCounter;

	public Sprite s1;
	public Sprite s2;
	public Button Music_btn;
	int levelsUnlocked, currentLevel;
	bool soundMute;
	bool once;
	private RCC_Demo temp;



	public Text coinsText;
	int lvl;

	void Start () {
		lvl= PlayerPrefs.GetInt ("Level", 1);
		coinsText.text = PlayerPrefs.GetInt ("Coins", 0).ToString ();
		RCC_Settings.instance.behaviorType=RCC_Settings.BehaviorType.Drift;
		Instance = this;
		levelsUnlocked = PlayerPrefs.GetInt ("jeepLevelCompleted", 1);
		currentLevel = PlayerPrefs.GetInt ("Level", 1);
		if (PlayerPrefs.GetString ("Music") == "ON") {
			AudioListener.volume = 1;
		} else {
			AudioListener.volume = 0;
			soundMute = true;
		}
		once = false;
		GoogleMobileAdsScript.Instance.RequestInterstitial();  
	}

	


	public void GameOverFunc(){
		// Invoke counts scaled time, so at 0.4 the two-second delay lasts about five real seconds.
		Time.timeScale = 0.4f;
		FindObjectOfType<RCC_Camera> ().gameObject.transform.Rotate (Vector3.up * 150);
		Invoke ("DelayedGameOver", 2);

	}
	void DelayedGameOver(){

		// A near-zero time scale all but freezes play behind the panel.
		Time.timeScale = 0.00001f;
		GameOver.gameObject.SetActive (true); 
		// A Unity ad is shown when one is ready; otherwise the AdMob interstitial is shown and a
		// new one requested so the next call has one loaded.
		if (Advertisement.IsReady())     
		{ 
			Advertisement.Show();
		}
		else
		{
			GoogleMobileAdsScript.Instance.ShowInterstitial();  
			GoogleMobileAdsScript.Instance.RequestInterstitial(); 
		}
		}
	public void LevelCompleteFunc(){
		Time.timeScale = 0.4f;
		FindObjectOfType<RCC_Camera> ().gameObject.transform.Rotate (Vector3.up * 150);
		Invoke ("DelayedLevelComp",2);
	}
	void DelayedLevelComp(){
		// Progress only advances when this level is the furthest reached; "once" stops a second
		// call adding another level. Example: 3 unlocked, on level 3, stores 4.
		if (levelsUnlocked <= currentLevel) {
			if (!once) {
				PlayerPrefs.SetInt ("jeepLevelCompleted", currentLevel += 1);
				once = true;
			}
		}
		LevelComplete.gameObject.SetActive (true);  
		// The 100 coins are added every time this runs, whatever once says.
		PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 100);
		if (Advertisement.IsReady())     
		{ 
			Advertisement.Show();
		}           
		else
		{
			GoogleMobileAdsScript.Instance.ShowInterstitial();  
			GoogleMobileAdsScript.Instance.RequestInterstitial(); 
		}
		}
	public void Restart(){
		// Time.timeScale is static and carries into the reloaded scene, so it must be reset before
		// loading.
		Time.timeScale = 0.99990f;
		SceneManager.LoadScene(SceneManager.GetActiveScene ().name);
	}
	public void MainMenu(){
		Time.timeScale = 0.99990f;
		// The main menu reads this static flag; MainMenu clears it, while Next sets it.
		MainMenuScript.LevelPanelOn = false;
		SceneManager.LoadScene("MainMenu");

	}
	public void Next(){
		Time.timeScale = 0.99990f;
		MainMenuScript.LevelPanelOn = true;
		SceneManager.LoadScene("MainMenu");
	}
	public void Pause(){
		Time.timeScale = 0.00001f;	
		PausePanel.gameObject.SetActive (true);
		// Pausing also shows an interstitial and queues the next.
		GoogleMobileAdsScript.Instance.ShowInterstitial ();
		GoogleMobileAdsScript.Instance.RequestInterstitial ();
	}
	public void Music(){
		// soundMute follows the Music setting Start applied, so the first press unmutes when it was off.
		soundMute = !soundMute;
		if(soundMute)
		{
			Music_btn.image.sprite = s2;
			AudioListener.volume=0f;
		}
		else
		{
			Music_btn.image.sprite = s1;
			// A stored volume of 0.01 or less is reset to 0.5, so unmuting is always audible.
			if (PlayerPrefs.GetFloat ("Volume", 0.5f) <= .01) {
				PlayerPrefs.SetFloat ("Volume", 0.5f);
			}
			AudioListener.volume = PlayerPrefs.GetFloat ("Volume", 0.5f);
			music.GetComponent<AudioSource> ().volume = (PlayerPrefs.GetFloat ("Volume", 0.5f));
		}
	}
	public void Resume(){
		Time.timeScale = 1.0f;

		PausePanel.gameObject.SetActive (false);
	}
	public void NotificationCloseButton(){
		notificationPanel.SetActive (false);
	}}
