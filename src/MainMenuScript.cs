/*
 * Drives the main menu panels and the settings screen. All values are stored in PlayerPrefs. Start
 * reads the saved volume, controls, gearbox and quality and reflects them on the toggles, applying
 * the quality level at once. Toggle handlers write back only when a toggle turns on. Level buttons
 * store the chosen level and show the loading panel, whose scene reads "Level".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class MainMenuScript : MonoBehaviour {

	public GameObject SettingPanel;
	public GameObject LevelPanel;
	public GameObject MainMenuPanel;
	public GameObject loadingPanel;
	public Slider Music;
	public AudioSource MusicMain;
	public Toggle Steering_Toggle;
	public Toggle Tilt_Toggle;
	public Toggle Arrow_Toggle;
	public Toggle Automatic_Toggle;
	public Toggle manual_Toggle;
	public Toggle Fasest_Toogle;
	public Toggle Fast_Toogle;
	public Toggle Good_Toogle;
	public Toggle Beautiful_Toogle;
	public Toggle Fantastic_Toogle;
	/// <summary>
	/// Static, so it survives scene loads. When true, Start opens the level panel instead of the
	/// main menu.
	/// </summary>
	public static bool LevelPanelOn;

	void Start () 
	{
		Music.maxValue = 1;
		// Defaults to half volume when none has been saved.
		Music.value = PlayerPrefs.GetFloat ("Volume", 0.5f);
		if (PlayerPrefs.GetString ("Controls") == string.Empty) {
			PlayerPrefs.SetString ("Controls", "Arrows");
		}
		// An empty or missing Gearbox value falls back to Automatic. Any value other than
		// Automatic or Manual sets neither toggle.
		if (PlayerPrefs.GetString ("Gearbox") == string.Empty) {
			Automatic_Toggle.isOn = true;
		} else if (PlayerPrefs.GetString ("Gearbox") == "Automatic") {
			Automatic_Toggle.isOn = true;
		} else if (PlayerPrefs.GetString ("Gearbox") == "Manual") {
			manual_Toggle.isOn = true;
		}
		if (PlayerPrefs.GetString ("Controls") == "Arrows") {
			Arrow_Toggle.isOn = true;
		} else if (PlayerPrefs.GetString ("Controls") == "Steering") {
			Steering_Toggle.isOn = true;
		} else if (PlayerPrefs.GetString ("Controls") == "Tilt") {
			Tilt_Toggle.isOn = true;
		}
		// Quality names map to levels 0, 1, 3, 4 and 5. Any other stored string, including empty,
		// selects Good at level 3. The second argument applies expensive changes immediately.
		if (PlayerPrefs.GetString ("Quality") == "Fastest") {
			Fasest_Toogle.isOn = true;
			QualitySettings.SetQualityLevel (0, true);
		} else if (PlayerPrefs.GetString ("Quality") == "Fast") {
			Fast_Toogle.isOn = true;
			QualitySettings.SetQualityLevel (1, true);
		} else if (PlayerPrefs.GetString ("Quality") == "Beautiful") {
			Beautiful_Toogle.isOn = true;
			QualitySettings.SetQualityLevel (4, true);
		} else if (PlayerPrefs.GetString ("Quality") == "Fantastic") {
			Fantastic_Toogle.isOn = true;
			QualitySettings.SetQualityLevel (5, true);
		}else {
			Good_Toogle.isOn = true;
			QualitySettings.SetQualityLevel (3, true);
		}
		// The flag is read but not reset here, so every later Start also opens the level panel
		// while it stays true.
		if (LevelPanelOn) {
			LevelPanel.SetActive (true);
			MainMenuPanel.SetActive (false);
		}
	}
	public void Back(){
		LevelPanel.gameObject.SetActive (false);
		MainMenuPanel.gameObject.SetActive (true);
	}
	// Update is called once per frame
	void Update () 
	{
		// Volume follows the slider live each frame. It is saved only when the settings panel
		// closes.
		MusicMain.volume = Music.value;
	}
	public void Play()
	{
		LevelPanel.gameObject.SetActive (true);
		MainMenuPanel.gameObject.SetActive (false);
	}
	public void Settings()
	{
		SettingPanel.gameObject.SetActive (true);
		MainMenuPanel.gameObject.SetActive (false);
	}
	public void Quit()
	{
		Application.Quit();
	}
	public void CloseSettingPanel()
	{
		SettingPanel.gameObject.SetActive (false);
		MainMenuPanel.gameObject.SetActive (true);
		PlayerPrefs.SetFloat ("Volume", MusicMain.volume);
	}
	/// <summary>
	/// Toggle events also pass false for a toggle turning off. Only the true call writes, so the
	/// newly selected option is stored. The same holds for the handlers below.
	/// </summary>
	public void TiltA(bool value)
	{
		if (value) {
			PlayerPrefs.SetString ("Controls", "Tilt");	
		}
	}
	public void Steering(bool value)
	{
		if(value){
			PlayerPrefs.SetString("Controls","Steering");
		}

	}
	public void Arrows(bool value)
	{
		if (value) {
			PlayerPrefs.SetString("Controls","Arrows");
		}
	}
	public void AutomaticGear(bool value)
	{
		if (value) {
			PlayerPrefs.SetString("Gearbox","Automatic");
		}
	}
	public void ManualGear(bool value)
	{
		if (value) {
			PlayerPrefs.SetString("Gearbox","Manual");
		}

	}
	/// <summary>
	/// The quality levels here must match the ones Start applies, so a saved choice restores the
	/// same level.
	/// </summary>
	public void fastet(bool value)
	{
		if (value) {
			PlayerPrefs.SetString ("Quality", "Fastest");
			QualitySettings.SetQualityLevel (0, true);
		}
	}
	public void Fast(bool value)
	{
		if (value) {
			PlayerPrefs.SetString ("Quality", "Fast");
			QualitySettings.SetQualityLevel (1, true);
		}

	}
	public void Good(bool value)
	{
		if (value) {
			PlayerPrefs.SetString ("Quality", "Good");
			QualitySettings.SetQualityLevel (3, true);
		}

	}
	public void Beautiful(bool value)
	{
		if (value) {
			PlayerPrefs.SetString ("Quality", "Beautiful");
			QualitySettings.SetQualityLevel (4, true);
		}
	}
	public void Fantastic(bool value)
	{
		if (value) {
			PlayerPrefs.SetString ("Quality", "Fantastic");
			QualitySettings.SetQualityLevel (5, true);
		}
	}
	public void StartLevelNo(int n)
	{
		// Read back as "Level" by loadingGamePlay to choose which scene to load.
		PlayerPrefs.SetInt ("Level", n);
		LevelPanel.SetActive (false);
		loadingPanel.SetActive (true);
	}
}
