/*
 * Exercises the splash, main menu and settings scripts: scene loading and its timing, stored
 * settings, garage browsing, car purchase, level locking, rewarded coins and quitting. Most tests
 * build the MainMenu scene with StartMenu and keep its MenuManager in the menu field, while the
 * settings tests assemble a MainMenuScript by reflection. Simulated time advances with Scenes.Run,
 * and ad and URL calls are checked through the counts Said returns.
 */
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : EngineTest
{
  /// <summary>
  /// Set by StartMenu or ShowCarForSale; Slot reads it, so one of them must run first.
  /// </summary>
  private MenuManager menu;

  /// <summary>
  /// Car numbers are one-based, so car 2 is child 1 of vehiclesPanel.
  /// </summary>
  private GameObject Slot(int car) => menu.vehiclesPanel.transform.GetChild(car - 1).gameObject;

  private void StartMenu()
  {
    menu = Scenes.MainMenu();
    Scenes.Run(0.1f);
  }

  // The settings menu, with every panel, toggle and the volume slider.
  private static MainMenuScript SettingsMenu()
  {
    MainMenuScript settings = Scenes.Add<MainMenuScript>("MainMenuScript");
    // GameObject fields get a new object named after the field, with true passed to Make only for
    // MainMenuPanel; every other field gets a component of its own type, added through a generic
    // AddComponent built by reflection because the type is known only at run time.
    foreach (FieldInfo field in typeof(MainMenuScript).GetFields().Where(f => !f.IsStatic))
      field.SetValue(settings, field.FieldType == typeof(GameObject)
        ? Scenes.Make(field.Name, null, field.Name == "MainMenuPanel")
        : typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(field.FieldType).Invoke(Scenes.Make(field.Name), null));
    return settings;
  }

  [Fact]
  public void SplashOpensTheMainSceneOnlyAfterFifteenSeconds()
  {
    // With sceneLoaded routed to Scenes.Build, the MainMenu load is expected between 14.8 and 15.3
    // s, with a MenuManager in it.
    SceneManager.sceneLoaded = Scenes.Build;
    Scenes.Add<MoveToMainMenu>("Splash").MainScene = "MainMenu";
    Scenes.Run(14.8f);
    Assert.Equal("", SceneManager.GetActiveScene().name);
    Scenes.Run(0.5f);
    Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    Assert.NotNull(Object.FindObjectOfType<MenuManager>());
  }

  [Fact]
  public void SettingsShowTheStoredChoicesAndApplyQuality()
  {
    PlayerPrefs.SetString("Gearbox", "Manual");
    PlayerPrefs.SetString("Controls", "Tilt");
    // Fantastic is expected to map to quality level 5, the unset default Good to 3 and Fastest to
    // 0.
    PlayerPrefs.SetString("Quality", "Fantastic");
    PlayerPrefs.SetFloat("Volume", 0.8f);
    MainMenuScript settings = SettingsMenu();
    Scenes.Run(0.1f);
    Assert.True(settings.manual_Toggle.isOn && settings.Tilt_Toggle.isOn && settings.Fantastic_Toogle.isOn);
    Assert.False(settings.Automatic_Toggle.isOn || settings.Arrow_Toggle.isOn || settings.Good_Toogle.isOn);
    Assert.Equal(5, QualitySettings.GetQualityLevel());
    Assert.Equal(0.8f, settings.MusicMain.volume);
  }

  [Fact]
  public void UnsetSettingsGiveArrowsAutomaticAndGood()
  {
    MainMenuScript settings = SettingsMenu();
    Scenes.Run(0.1f);
    Assert.True(settings.Arrow_Toggle.isOn && settings.Automatic_Toggle.isOn && settings.Good_Toogle.isOn);
    // Unset controls are written back as Arrows, but the unset gearbox is only shown as Automatic
    // and stays empty in the prefs.
    Assert.Equal("Arrows", PlayerPrefs.GetString("Controls"));
    Assert.Equal("", PlayerPrefs.GetString("Gearbox"));
    Assert.Equal(3, QualitySettings.GetQualityLevel());
    Assert.Equal(0.5f, settings.Music.value);
  }

  [Fact]
  public void SettingHandlersStoreOnlyWhenSwitchedOnAndTheVolumeOnClose()
  {
    MainMenuScript settings = SettingsMenu();
    Scenes.Run(0.1f);
    // Handlers called with false store nothing; only a switched-on call writes its choice.
    settings.TiltA(false);
    settings.ManualGear(false);
    settings.fastet(false);
    Assert.Equal("Arrows", PlayerPrefs.GetString("Controls"));
    Assert.Equal("", PlayerPrefs.GetString("Gearbox") + PlayerPrefs.GetString("Quality"));
    settings.TiltA(true);
    settings.ManualGear(true);
    settings.fastet(true);
    Assert.Equal("Tilt Manual Fastest", string.Join(" ", PlayerPrefs.GetString("Controls"), PlayerPrefs.GetString("Gearbox"), PlayerPrefs.GetString("Quality")));
    Assert.Equal(0, QualitySettings.GetQualityLevel());
    settings.Settings();
    settings.Music.value = 0.3f;
    Scenes.Run(0.1f);
    // Moving the slider alone stores nothing, so the 0.5 default still comes back until
    // CloseSettingPanel writes 0.3.
    Assert.Equal(0.5f, PlayerPrefs.GetFloat("Volume", 0.5f));
    settings.CloseSettingPanel();
    Assert.Equal(0.3f, PlayerPrefs.GetFloat("Volume"));
    Assert.False(settings.SettingPanel.activeSelf);
    Assert.True(settings.MainMenuPanel.activeSelf);
  }

  [Fact]
  public void SettingsMenuSwitchesPanelsAndStartsALevel()
  {
    MainMenuScript settings = SettingsMenu();
    // Set before the first Run so the menu opens on the level panel rather than the main panel.
    MainMenuScript.LevelPanelOn = true;
    Scenes.Run(0.1f);
    Assert.True(settings.LevelPanel.activeSelf);
    Assert.False(settings.MainMenuPanel.activeSelf);
    settings.Back();
    Assert.True(settings.MainMenuPanel.activeSelf && !settings.LevelPanel.activeSelf);
    settings.Play();
    Assert.True(settings.LevelPanel.activeSelf && !settings.MainMenuPanel.activeSelf);
    settings.StartLevelNo(7);
    Assert.Equal(7, PlayerPrefs.GetInt("Level"));
    Assert.True(settings.loadingPanel.activeSelf && !settings.LevelPanel.activeSelf);
    settings.Quit();
    Assert.True(Application.quitRequested);
  }

  [Fact]
  public void LevelIconsAreEnabledUpToTheFurthestLevel()
  {
    // A furthest level of 2 enables icons 1 and 2; disabled icon 3 shows its child 0, enabled icon
    // 2 its child 1.
    PlayerPrefs.SetInt("jeepLevelCompleted", 2);
    StartMenu();
    menu.ActivateMenu(menu.levelSelectionPanel);
    Scenes.Run(0.1f);
    bool[] enabled = Enumerable.Range(1, 3).Select(n => GameObject.Find("Level" + n).GetComponent<Button>().enabled).ToArray();
    Assert.Equal(new[] { true, true, false }, enabled);
    Transform icon2 = GameObject.Find("Level2").transform, icon3 = GameObject.Find("Level3").transform;
    Assert.True(!icon2.GetChild(0).gameObject.activeSelf && icon2.GetChild(1).gameObject.activeSelf);
    Assert.True(icon3.GetChild(0).gameObject.activeSelf && !icon3.GetChild(1).gameObject.activeSelf);
    menu.PlayLevel(2);
    Assert.Equal(2, PlayerPrefs.GetInt("Level"));
    Assert.True(menu.LoadingPanel.activeSelf && !menu.levelSelectionPanel.activeSelf);
  }

  [Theory]
  [InlineData(1, 3, "Scene2")]
  [InlineData(1, 4, "Scene1")]
  [InlineData(0, 4, "PracticeScene")]
  [InlineData(1, 26, "")]
  public void LoadingOpensTheScenesOfTheLevelAndMode(int sceneVal, int level, string scene)
  {
    StartMenu();
    menu.SceneVal(sceneVal);
    menu.PlayLevel(level);
    // One interstitial is expected between 1.1 and 1.3 s after PlayLevel, and the scene between
    // 1.8 and 2.0 s.
    Scenes.Run(1.1f);
    Assert.Equal(0, Said("ShowInterstitial"));
    Scenes.Run(0.2f);
    Assert.Equal(1, Said("ShowInterstitial"));
    Scenes.Run(0.5f);
    Assert.Equal("", SceneManager.GetActiveScene().name);
    Scenes.Run(0.2f);
    Assert.Equal(scene, SceneManager.GetActiveScene().name);
    Assert.Equal(1, Said("ShowInterstitial"));
  }

  [Fact]
  public void GarageBrowsesTheCarsAndRemembersTheOneInView()
  {
    StartMenu();
    menu.Play();
    Assert.True(menu.vehiclesPanel.activeSelf && !menu.mainMenuPanel.activeSelf);
    Assert.True(menu.vehicles[0].activeSelf);
    // thisWeapon marks the current slot before NextWeapon or PrevWeapon moves to the neighbour,
    // hiding the old car and slot and showing the new ones.
    menu.thisWeapon(Slot(1));
    menu.NextWeapon(Slot(2));
    Assert.True(menu.vehicles[1].activeSelf && Slot(2).activeSelf);
    Assert.False(menu.vehicles[0].activeSelf || Slot(1).activeSelf);
    // BackToMenu stores the car in view, here 2, as LastCar; reactivating the vehicles panel
    // brings that car back.
    menu.BackToMenu();
    Assert.Equal(2, PlayerPrefs.GetInt("LastCar"));
    Assert.False(menu.VehiclesParents.activeSelf);
    menu.DeactivateMenu(menu.vehiclesPanel);
    Assert.False(menu.vehiclesPanel.activeSelf || menu.vehicles[1].activeSelf);
    menu.ActivateMenu(menu.vehiclesPanel);
    Assert.True(menu.VehiclesParents.activeSelf && menu.vehicles[1].activeSelf);
    menu.thisWeapon(Slot(2));
    menu.PrevWeapon(Slot(1));
    Assert.True(menu.vehicles[0].activeSelf && !menu.vehicles[1].activeSelf);
    // Play is expected to show car 2, the stored LastCar, although PrevWeapon just showed car 1.
    menu.Play();
    Assert.True(menu.vehicles[1].activeSelf);
  }

  [Fact]
  public void SelectingACarStoresItAndShowsTheGameModes()
  {
    StartMenu();
    menu.Play();
    menu.thisWeapon(Slot(1));
    menu.NextWeapon(Slot(2));
    // Selecting stores the one-based car number, hides the garage and every car, and opens the
    // game modes.
    menu.SelectWeapon(GameObject.Find("Select"));
    Assert.Equal(2, PlayerPrefs.GetInt("Car"));
    Assert.True(menu.gameMode.activeSelf);
    Assert.False(menu.vehiclesPanel.activeSelf || menu.vehicles.Any(car => car.activeSelf));
    menu.SceneVal(2);
    Assert.Equal(2, PlayerPrefs.GetInt("SceneVal"));
    menu.BackvehicleSelection();
    Assert.True(menu.vehicles[1].activeSelf);
  }

  // The MainMenu scene with car 2 for sale at 500 coins.
  private static void MenuWithCarForSale(string scene)
  {
    // Child 1 is car 2's slot; its select image is turned off and a Buy object with a 500 price
    // text is added.
    GameObject slot = Scenes.MainMenu().vehiclesPanel.transform.GetChild(1).gameObject;
    GameObject select = slot.transform.GetChild(0).gameObject;
    select.GetComponent<Image>().enabled = false;
    UnlockWeapons buy = Scenes.Add<UnlockWeapons>("Buy", slot);
    buy.gameObject.AddComponent<Image>();
    buy.select = select;
    buy.weaponMoney = Scenes.Make("VehiclePrice", slot);
    Scenes.Add<Text>("Amount", buy.weaponMoney).text = "500";
  }

  private GameObject ShowCarForSale()
  {
    MenuWithCarForSale("MainMenu");
    Scenes.Run(0.1f);
    menu = Object.FindObjectOfType<MenuManager>();
    menu.Play();
    menu.thisWeapon(Slot(1));
    menu.NextWeapon(Slot(2));
    Scenes.Run(0.1f);
    // GameObject.Find returns only active objects, so this is null once the Buy object has been
    // hidden.
    return GameObject.Find("Buy");
  }

  [Fact]
  public void BuyingACarSpendsTheCoinsAndUnlocksIt()
  {
    PlayerPrefs.SetInt("Coins", 600);
    GameObject buy = ShowCarForSale();
    GameObject select = Slot(2).transform.GetChild(0).gameObject;
    menu.BuyWeapon(buy);
    // 600 coins minus the 500 price leaves 100, and the unlock is stored with the car number as
    // key.
    Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
    Assert.Equal("100", menu.coins.text);
    Assert.Equal("Unlocked", PlayerPrefs.GetString("2"));
    Assert.False(buy.activeSelf || GameObject.Find("VehiclePrice"));
    Assert.True(select.GetComponent<Image>().enabled && menu.PurchaseSuccesfully.gameObject.activeSelf);
    // Reloading with the sale setup reapplied checks that the stored unlock hides Buy and the
    // price and enables the select image.
    SceneManager.sceneLoaded = MenuWithCarForSale;
    SceneManager.LoadScene("MainMenu");
    Scenes.Run(0.1f);
    buy = ShowCarForSale();
    Assert.Null(buy);
    Assert.True(Slot(2).transform.GetChild(0).GetComponent<Image>().enabled);
    Assert.Null(GameObject.Find("VehiclePrice"));
  }

  [Fact]
  public void TooFewCoinsBuyNothingAndSaySoForTwoSeconds()
  {
    PlayerPrefs.SetInt("Coins", 300);
    GameObject buy = ShowCarForSale();
    menu.BuyWeapon(buy);
    // 300 is below the 500 price, so coins and lock stay, and the message hides between 1.9 and
    // 2.1 s.
    Assert.Equal(300, PlayerPrefs.GetInt("Coins"));
    Assert.Equal("locked", PlayerPrefs.GetString("2", "locked"));
    Assert.True(menu.UnsuffiecentBalance.gameObject.activeSelf && buy.activeSelf);
    Scenes.Run(1.9f);
    Assert.True(menu.UnsuffiecentBalance.gameObject.activeSelf);
    Scenes.Run(0.2f);
    Assert.False(menu.UnsuffiecentBalance.gameObject.activeSelf);
  }

  [Fact]
  public void RewardedVideoSaysNoAdAndTheRewardAddsCoins()
  {
    PlayerPrefs.SetInt("Coins", 10);
    StartMenu();
    // With no loaded ad a message shows for about two seconds; the reward handler then adds 200
    // coins, taking 10 to 210.
    menu.RequestRewardBasedVideo();
    Text message = menu.rewardedCoins.GetComponent<Text>();
    Assert.Equal("Sorry Ad not available right now. ", message.text);
    Assert.True(menu.rewardedCoins.activeSelf);
    Scenes.Run(2.1f);
    Assert.False(menu.rewardedCoins.activeSelf);
    menu.HandleRewardBasedVideoRewarded(RewardBasedVideoAd.Instance, new Reward());
    Assert.Equal(210, PlayerPrefs.GetInt("Coins"));
    Assert.Equal("210", menu.coins.text);
    Assert.Equal("You have been rewarded with 200 coins", message.text);
  }

  [Fact]
  public void MenuStartsWithDefaultsAndStoresTheOptions()
  {
    PlayerPrefs.SetInt("Coins", 70);
    PlayerPrefs.SetInt("LastCar", 2);
    AudioListener.volume = 0;
    Time.timeScale = 0.00001f;
    StartMenu();
    // Starting is expected to reset LastCar to 1, write Steering and ON, and restore volume and
    // time scale to 1.
    Assert.Equal("Steering ON 1", string.Join(" ", PlayerPrefs.GetString("Controls"), PlayerPrefs.GetString("Music"), PlayerPrefs.GetInt("LastCar")));
    Assert.Equal("70", menu.coins.text);
    Assert.Equal(1f, AudioListener.volume);
    Assert.Equal(1f, Time.timeScale);
    menu.Tilt();
    Assert.Equal("Tilt", PlayerPrefs.GetString("Controls"));
    menu.Arrows();
    Assert.Equal("Arrows", PlayerPrefs.GetString("Controls"));
    menu.Steering();
    Assert.Equal("Steering", PlayerPrefs.GetString("Controls"));
    menu.musicOff();
    Assert.Equal(0f, AudioListener.volume);
    Assert.Equal("OFF", PlayerPrefs.GetString("Music"));
    menu.musicOn();
    Assert.Equal(1f, AudioListener.volume);
    Assert.Equal("ON", PlayerPrefs.GetString("Music"));
    menu.MoreGames();
    menu.RateUs();
    Assert.Equal(2, Said("Application.OpenURL"));
    // MoreGames and RateUs each open one URL; QuitPanel shows one interstitial without quitting,
    // and only Escape on the next frame requests quit.
    menu.QuitPanel();
    Assert.Equal(1, Said("ShowInterstitial"));
    Assert.False(Application.quitRequested);
    Input.keyDown = KeyCode.Escape;
    Scenes.Run(0.1f);
    Assert.True(Application.quitRequested);
  }
}
