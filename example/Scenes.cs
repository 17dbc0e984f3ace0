// Plays the engine's part: engine scenes are not written, so this builds what the MainMenu and
// gameplay scenes hold for a first level, as their scene files would, and runs frames.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
  public static GameObject Make(string name, GameObject parent = null, bool active = true)
  {
    GameObject o = new GameObject(name);
    o.transform.SetParent(parent?.transform);
    o.SetActive(active);
    return o;
  }

  public static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() =>
    Make(name, parent, active).AddComponent<T>();

  public static void Run(float seconds, float dt = 0.1f)
  {
    for (int frame = 0; frame < Math.Round(seconds / dt); frame++)
      Engine.Frame(dt);
  }

  public static void RunUntil(Func<bool> done, float dt = 0.1f)
  {
    for (int frame = 0; !done(); frame++)
    {
      if (frame == 10000)
        throw new TimeoutException("still waiting after 10000 frames");
      Engine.Frame(dt);
    }
  }

  // Called by the engine when a scene has loaded.
  public static void Build(string scene)
  {
    if (scene == "MainMenu")
      MainMenu();
    else if (scene == "Scene1" || scene == "Scene2")
      Gameplay();
  }

  public static MenuManager MainMenu()
  {
    MenuManager menu = Add<MenuManager>("MenuManager");
    menu.mainMenuPanel = Make("MainMenu");
    menu.vehiclesPanel = Make("Vehicles", null, false);
    menu.gameMode = Make("GameMode", null, false);
    menu.levelSelectionPanel = Make("LevelSelection", null, false);
    menu.settingsPanel = Make("Settings", null, false);
    menu.coins = Add<Text>("Coins");
    menu.UnsuffiecentBalance = Add<Text>("UnsuffiecentBalance", null, false);
    menu.PurchaseSuccesfully = Add<Text>("PurchaseSuccesfully", null, false);
    menu.rewardedCoins = Add<Text>("RewardedCoins", null, false).gameObject;
    menu.VehiclesParents = Make("VehiclesParents");
    menu.vehicles = new[] { Make("1", menu.VehiclesParents, false), Make("2", menu.VehiclesParents, false) };
    // The vehicles panel holds one slot per car, named by its number, with the car's Select button.
    foreach (GameObject car in menu.vehicles)
      Add<Image>("Select", Make(car.name, menu.vehiclesPanel, car.name == "1"));
    for (int n = 1; n <= 3; n++)
    {
      LevelIconController icon = Add<LevelIconController>("Level" + n, menu.levelSelectionPanel);
      icon.level = n;
      icon.gameObject.AddComponent<Button>();
      Make("Locked", icon.gameObject);
      Make("Unlocked", icon.gameObject, false);
    }
    menu.LoadingPanel = Make("Loading", null, false);
    loadingGamePlay loading = menu.LoadingPanel.AddComponent<loadingGamePlay>();
    loading.loadSlider = Add<Slider>("LoadingBar", menu.LoadingPanel);
    loading.colorImage = Add<Image>("LoadingImage", menu.LoadingPanel);
    loading.loadTime = 0.5f;
    return menu;
  }

  public static LevelManager Gameplay()
  {
    GameManagerScript game = Add<GameManagerScript>("GameManager");
    game.notificationPanel = Make("Notification");
    game.GameOver = Make("GameOver", null, false);
    game.LevelComplete = Make("LevelComplete", null, false);
    game.PausePanel = Make("Pause", null, false);
    game.coinsText = Add<Text>("Coins");
    game.music = Add<AudioSource>("Music").gameObject;
    game.Music_btn = Add<Button>("MusicButton");
    game.Music_btn.gameObject.AddComponent<Image>();
    game.s1 = new Sprite { name = "SoundOn" };
    game.s2 = new Sprite { name = "SoundOff" };
    LevelManager level = Add<LevelManager>("LevelManager");
    level.Levels = Enumerable.Range(1, 25).Select(n => Make("Level" + n, null, false)).ToArray();
    DriftScript drift = level.Levels[0].AddComponent<DriftScript>();
    drift.slider = Add<Slider>("DriftBar", level.Levels[0]);
    drift.maxval = 10;
    drift.damageImage = Add<Image>("Damage", level.Levels[0]);
    level.Pos = Enumerable.Range(0, 25).Select(n => Make("Start" + (n + 1)).transform).ToArray();
    for (int n = 0; n < level.Pos.Length; n++)
    {
      level.Pos[n].position = new Vector3(n * 100, 0, 0);
      level.Pos[n].rotation = Quaternion.Euler(0, 90, 0);
    }
    level.timer = Enumerable.Range(0, 25).Select(n => new Vector2(2, 30)).ToArray();
    level.Vehicles = new[] { Make("Car1", null, false), Make("Car2", null, false) };
    foreach (GameObject car in level.Vehicles)
    {
      car.tag = "Player";
      car.AddComponent<RCC_CarControllerV3>();
      car.AddComponent<BoxCollider>();
    }
    level.Cameramain = Add<RCC_Camera>("Camera").gameObject;
    Add<TypeWriterEffect>("TypeWriter");
    level.notifyImage = Make("Notice");
    level.nText = Add<Text>("NoticeText", level.notifyImage).gameObject;
    level.Rain = Make("Rain", null, false);
    Add<Timer>("Timer").gameObject.AddComponent<Text>();
    return level;
  }
}
