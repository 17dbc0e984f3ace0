/*
 * Runs the vehicle menu. It shows and hides panels and vehicle models, tracks which car is chosen,
 * sells cars for coins and plays ads. Vehicle GameObjects and their buttons are named with 1-based
 * numbers, which the code parses with int.Parse to index vehicles. A name that is not a number
 * throws a FormatException. Selections, purchases, coins, music and the control scheme are kept in
 * PlayerPrefs for the other scenes: "Car" feeds PracticeScript and "Level" and "SceneVal" feed
 * loadingGamePlay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class MenuManager : MonoBehaviour {

	public GameObject mainMenuPanel;
	public GameObject vehiclesPanel;
	public GameObject levelSelectionPanel;
	public GameObject settingsPanel;
	public GameObject LoadingPanel;
	public Text coins;
	public Text UnsuffiecentBalance;
	public Text PurchaseSuccesfully;
	public Button selectbutton;
	public GameObject[] vehicles;
	public GameObject VehiclesParents;
	public GameObject gameMode;
	public AudioSource MusicMain;
	Vector3 temp;
	bool music;
	bool corutine;
	int qualityLevel;
	public GameObject rewardedCoins;
	CarScript carScriptTemp;
	void Start () 
	{
		// Reset to 1 on every Start. Play shows the first car unless BackToMenu records another
		// one during this visit.
		PlayerPrefs.SetInt ("LastCar", 1);
		coins.text = PlayerPrefs.GetInt ("Coins",0).ToString();
		Time.timeScale = 1;
		music = true;
		corutine = false;
		if (PlayerPrefs.GetString ("Controls") == string.Empty) {
			// The default here is Steering, while MainMenuScript defaults to Arrows. Whichever
			// scene runs first sets the value.
			PlayerPrefs.SetString ("Controls","Steering");
		}
		if (PlayerPrefs.GetString ("Music") == string.Empty) {
			PlayerPrefs.SetString ("Music","ON");
			AudioListener.volume = 1f;

		}
		// Stored ON or OFF sets the global listener volume. Any other value leaves it unchanged.
		if (PlayerPrefs.GetString ("Music") == "ON") {
			AudioListener.volume = 1f;
		} else if (PlayerPrefs.GetString ("Music") == "OFF") {
			AudioListener.volume = 0f;
		}
		GoogleMobileAdsScript.Instance.RequestInterstitial();
	}

	// Update is called once per frame
	void Update () 
	{
	   if(Input.GetKeyDown(KeyCode.Escape))
		{
		Application.Quit();
		}
	}

	public void Tilt()
	{
		PlayerPrefs.SetString ("Controls","Tilt");
	}

	public void Steering()
	{
		PlayerPrefs.SetString ("Controls","Steering");

	}

	public void Arrows()
	{
		PlayerPrefs.SetString ("Controls","Arrows");
	}

	public void Play()
	{
		mainMenuPanel.SetActive(false);
		vehiclesPanel.SetActive(true);
		// LastCar is 1-based. For example, 3 shows vehicles[2].
		vehicles[PlayerPrefs.GetInt ("LastCar",1)-1].gameObject.SetActive(true);
	}

	public void Settings()
	{
		settingsPanel.SetActive(true);
	}

	public void NextWeapon(GameObject next)
	{
		// Shows the vehicle whose number is the button name, and the button itself. thisWeapon
		// hides the current one, so the two are wired together on a button.
		vehicles [int.Parse (next.name) - 1].SetActive (true);
		next.SetActive (true);
	}
	public void thisWeapon(GameObject th)
	{
		vehicles [int.Parse (th.name) - 1].SetActive (false);
		th.SetActive (false);
	}	

	public void PrevWeapon(GameObject prev)
	{
		vehicles [int.Parse (prev.name) - 1].SetActive (true);
		prev.SetActive (true);
	}

	public void SelectWeapon(GameObject thisButton)
	{
		// The button's parent name is the car number stored as "Car". PracticeScript later
		// subtracts 1 to index its own vehicle array.
		PlayerPrefs.SetInt("Car",int.Parse(thisButton.transform.parent.gameObject.name));
		mainMenuPanel.SetActive(false);
		vehiclesPanel.SetActive(false);
		gameMode.SetActive (true);
		settingsPanel.SetActive(false);
		LoadingPanel.SetActive (false);
		foreach (GameObject vehicle in vehicles) {
			vehicle.SetActive (false);
		}
	}

	public void BackvehicleSelection()
	{
		vehicles [PlayerPrefs.GetInt ("Car", 1) - 1].SetActive (true);
	}

	public void BackToMenu()
	{
		// Records the first active vehicle only, before the parent holding all vehicles is hidden.
		foreach (GameObject vehicle in vehicles)
		{
			if (vehicle.activeSelf)
			{
				PlayerPrefs.SetInt ("LastCar", int.Parse (vehicle.name));
				break;
			}
		}
		VehiclesParents.SetActive(false);
	}
	public void DeactivateMenu(GameObject thisPanel)
	{
		foreach (GameObject vehicle in vehicles) 
		{
			vehicle.SetActive (false);
		}
		thisPanel.SetActive(false);
	}
	public void ActivateMenu(GameObject thisPanel)
	{
		VehiclesParents.SetActive(true);
		thisPanel.SetActive(true);
		if (thisPanel.transform.name == "Vehicles") {

			for (int i = 0; i < vehiclesPanel.transform.childCount; i++) {
				// Only children with single-character names are treated as car entries. The child
				// index i is used directly as the vehicles index, so the child order must match
				// the vehicles array.
				if (vehiclesPanel.transform.GetChild (i).name.ToCharArray ().Length == 1 && vehiclesPanel.transform.GetChild (i).gameObject.activeSelf) {
					vehicles [i].SetActive (true);
				}
			}
		}
	}
	public void PlayLevel(int n)
	{
		levelSelectionPanel.SetActive (false);
		LoadingPanel.SetActive (true);
		PlayerPrefs.SetInt ("Level", n);
	}

	public void CloseBonusPanel()
	{
		VehiclesParents.SetActive (true);
		corutine = false;
	}

	public void MoreGames()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=MelneRo");
	}
	public void RateUs()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.melnero.pro.cardrift&hl=en");
	}

	void OffText1()
	{
		UnsuffiecentBalance.gameObject.SetActive (false);
	}

	void OffText2()
	{
		PurchaseSuccesfully.gameObject.SetActive (false);
	}
	public void BuyWeapon(GameObject buyButton)
	{
		// The price is parsed from the text under the object named VehiclePrice. A non-numeric
		// price throws a FormatException.
		int cost = int.Parse (GameObject.Find ("VehiclePrice").GetComponentInChildren<Text>().text);

		if (PlayerPrefs.GetInt ("Coins",0) < cost) {

			UnsuffiecentBalance.gameObject.SetActive (true);
			Invoke ("OffText1",2f);

		} else {

			// For example, 500 coins and a cost of 300 leaves 200.
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins", 0) - cost);
			// This key is the same parent name that UnlockWeapons checks, so the car stays
			// unlocked on later loads.
			PlayerPrefs.SetString (buyButton.transform.parent.gameObject.name, "Unlocked");
			coins.text = PlayerPrefs.GetInt ("Coins", 0).ToString ();
			PurchaseSuccesfully.gameObject.SetActive (true);
			Invoke ("OffText2", 2f);
			buyButton.gameObject.SetActive (false);
			GameObject.Find ("VehiclePrice").SetActive (false);
			GameObject.Find ("Select").GetComponent<Image>().enabled = true;
		}
	}

	void OffRewardedText()
	{
		rewardedCoins.SetActive (false);
	}
	public void Quit()
	{
		Application.Quit();
	}

	public void QuitPanel()
	{
		GoogleMobileAdsScript.Instance.ShowInterstitial ();
		GoogleMobileAdsScript.Instance.RequestInterstitial ();
	}

	public void SceneVal(int val)
	{
		// Read by loadingGamePlay. 0 loads the practice scene, and any other value loads a level
		// scene.
		PlayerPrefs.SetInt ("SceneVal", val);
	}

	public void musicOn()
	{
		PlayerPrefs.SetString ("Music", "ON");
		AudioListener.volume = 1f;
	}
	public void musicOff()
	{
		PlayerPrefs.SetString ("Music", "OFF");
		AudioListener.volume = 0f;
	}

	public void RequestRewardBasedVideo()
	{
		string adUnitId = "YOUR_REWARDED_AD_UNIT_ID";


		RewardBasedVideoAd rewardBasedVideo = RewardBasedVideoAd.Instance;

		AdRequest request = new AdRequest.Builder ().Build ();

		rewardBasedVideo.LoadAd (request, adUnitId);
		showAdd (rewardBasedVideo);
			
		
	}

	private void showAdd(RewardBasedVideoAd rewardBasedVideo)
	{
		if (rewardBasedVideo.IsLoaded ()) {
			// Removing the handler before adding it keeps one subscription, so a reward adds 200
			// coins once.
			rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
			rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
			rewardBasedVideo.Show ();
		} else {
			rewardedCoins.GetComponent<Text> ().text = "Sorry Ad not available right now. ";
			rewardedCoins.SetActive (true);
			Invoke ("OffRewardedText",2f);
		}
	}

	/// <summary>
	/// Adds 200 coins on top of the saved balance, then shows a message for 2 s.
	/// </summary>
	public void HandleRewardBasedVideoRewarded(object sender,Reward args)
	{
		PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins", 0) + 200);
		coins.text = PlayerPrefs.GetInt ("Coins",0).ToString();
		rewardedCoins.GetComponent<Text>().text = "You have been rewarded with 200 coins";
		rewardedCoins.SetActive (true);
		Invoke ("OffRewardedText",2f);
	}

}
