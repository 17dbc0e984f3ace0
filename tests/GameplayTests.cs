using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : EngineTest
{
  private LevelManager level;
  private GameManagerScript game => Object.FindObjectOfType<GameManagerScript>();
  private GameObject player => level.Vehicles[0];

  // The gameplay scene on level n, with a T added to that level's object.
  private T InLevel<T>(int n) where T : Component, new()
  {
    PlayerPrefs.SetInt("Level", n);
    level = Scenes.Gameplay();
    return Scenes.Add<T>(typeof(T).Name, level.Levels[n - 1]);
  }

  private void Enter(GameObject target, GameObject by) => target.SendMessage("OnTriggerEnter", by.GetComponent<Collider>());

  // The slow motion and then the panel: 0.5 s before the script calls, 2 s at 0.4 speed after.
  private void AssertEnds(GameObject panel)
  {
    Scenes.Run(5.4f);
    Assert.False(game.GameOver.activeSelf || game.LevelComplete.activeSelf);
    Scenes.Run(0.3f);
    Assert.True(panel.activeSelf);
    Assert.False((panel == game.GameOver ? game.LevelComplete : game.GameOver).activeSelf);
  }

  [Theory]
  [InlineData(true)]
  [InlineData(false)]
  public void DestinationCompletesOnlyWithTheBarFull(bool full)
  {
    DestinationScript destination = InLevel<DestinationScript>(18);
    destination.slider = Scenes.Add<Slider>("DriftBar");
    destination.maxval = 1;
    destination.damageImage = Scenes.Add<Image>("Damage");
    Scenes.Run(0.1f);
    RCC_CarControllerV3.driftAngle = 25;
    Scenes.Run(full ? 2f : 1.9f);
    RCC_CarControllerV3.driftAngle = 0;
    Enter(destination.gameObject, player);
    AssertEnds(full ? game.LevelComplete : game.GameOver);
  }

  private CheckpointScript Checkpoint(string name, Text label, GameObject next, bool active)
  {
    CheckpointScript checkpoint = Scenes.Add<CheckpointScript>(name, level.Levels[5], active);
    checkpoint.checkboxCount = label;
    checkpoint.nextCheckpoint = next;
    return checkpoint;
  }

  [Fact]
  public void DriftingThroughEachCheckpointCountsDownToCompletion()
  {
    DriftScriptForCheckpoint counter = InLevel<DriftScriptForCheckpoint>(6);
    counter.slider = Scenes.Make("DriftBar");
    counter.checkpointBox = Scenes.Make("CheckpointBox", null, false);
    counter.checkpointCount = Scenes.Add<Text>("CheckpointCount");
    counter.damageImage = Scenes.Add<Image>("Damage");
    counter.chkpointval = 2;
    CheckpointScript second = Checkpoint("Checkpoint2", counter.checkpointCount, Scenes.Make("End", null, false), false);
    CheckpointScript first = Checkpoint("Checkpoint1", counter.checkpointCount, second.gameObject, true);
    Scenes.Run(0.1f);
    Assert.Equal("2", counter.checkpointCount.text);
    Assert.True(counter.checkpointBox.activeSelf && !counter.slider.activeSelf);
    Enter(first.gameObject, player);
    RCC_CarControllerV3.driftAngle = 10;
    Enter(first.gameObject, Scenes.Add<BoxCollider>("Traffic").gameObject);
    Assert.Equal("2", counter.checkpointCount.text);
    Enter(first.gameObject, player);
    Assert.Equal("1", counter.checkpointCount.text);
    Scenes.Run(2.1f);
    Assert.False(first.gameObject.activeSelf);
    Assert.True(second.gameObject.activeSelf);
    Assert.False(game.LevelComplete.activeSelf);
    Scenes.Run(0.1f);
    Enter(second.gameObject, player);
    Assert.Equal("0", counter.checkpointCount.text);
    AssertEnds(game.LevelComplete);
  }

  [Fact]
  public void LapsCountOnTheLabelAndTheGateClosesTheFrontBoxAgain()
  {
    LapScript gate = InLevel<LapScript>(2);
    gate.currentLapText = Scenes.Add<Text>("CurrentLap");
    gate.totalLapsText = Scenes.Add<Text>("TotalLaps");
    gate.totalLapsVal = 2;
    gate.LapsImage = Scenes.Make("LapsImage", null, false);
    gate.driftBar = Scenes.Add<Slider>("DriftBar").gameObject;
    gate.frontBox = Scenes.Add<BoxCollider>("FrontBox").gameObject;
    BackBoxTriggered back = Scenes.Add<BackBoxTriggered>("BackBox");
    back.frontBox = gate.frontBox;
    Scenes.Run(0.1f);
    Assert.Equal("1 2", gate.currentLapText.text + " " + gate.totalLapsText.text);
    Assert.True(gate.LapsImage.activeSelf && !gate.driftBar.activeSelf);
    BoxCollider front = gate.frontBox.GetComponent<BoxCollider>();
    Enter(back.gameObject, player);
    Assert.True(front.isTrigger);
    Enter(gate.gameObject, player);
    Assert.Equal("1", gate.currentLapText.text);
    Scenes.Run(4.9f);
    Assert.True(front.isTrigger);
    Scenes.Run(0.2f);
    Assert.False(front.isTrigger);
    Enter(gate.gameObject, player);
    Assert.Equal("2", gate.currentLapText.text);
    Scenes.Run(1f);
    Assert.False(game.LevelComplete.activeSelf);
    Enter(gate.gameObject, player);
    Assert.Equal("2", gate.currentLapText.text);
    AssertEnds(game.LevelComplete);
  }

  [Fact]
  public void TimerRunsOutOnceAndEndsTheGame()
  {
    PlayerPrefs.SetInt("Level", 3);
    level = Scenes.Gameplay();
    level.timer[2] = new Vector2(0, 2);
    Scenes.Run(1.9f);
    Text counter = Object.FindObjectOfType<Timer>().GetComponent<Text>();
    Assert.Equal("00:00", counter.text);
    Assert.False(Object.FindObjectOfType<Timer>().timeOver);
    Scenes.Run(0.2f);
    Transform camera = level.Cameramain.transform;
    Assert.Equal(150f, camera.eulerAngles.y);
    Scenes.Run(5.5f);
    Assert.Equal(150f, camera.eulerAngles.y);
    Assert.Equal("00:00", counter.text);
    Assert.True(game.GameOver.activeSelf);
  }

  private DamageNTimer DamageDisplay(bool damageOn)
  {
    DamageNTimer display = InLevel<DamageNTimer>(4);
    display.damageOn = damageOn;
    display.timerImage = Scenes.Make("TimerImage");
    display.damageImageGreen = Scenes.Make("DamageGreen");
    display.damageImageRed = Scenes.Add<Image>("DamageRed").gameObject;
    Scenes.Run(0.1f);
    return display;
  }

  [Fact]
  public void DamageDisplayOffHidesItsImagesAndEndsNothing()
  {
    DamageNTimer display = DamageDisplay(false);
    Assert.False(display.damageImageGreen.activeSelf || display.damageImageRed.activeSelf || display.timerImage.activeSelf);
    RCC_CarControllerV3.carDamage = 150;
    Scenes.Run(10f);
    Assert.False(game.GameOver.activeSelf);
  }

  [Fact]
  public void DamageDisplayShowsTheDamageAndEndsTheGameAboveAHundred()
  {
    DamageNTimer display = DamageDisplay(true);
    Assert.True(display.damageImageRed.activeSelf);
    RCC_CarControllerV3.carDamage = 63.4f;
    Scenes.Run(0.1f);
    Assert.Equal(0.63f, display.damageImageRed.GetComponent<Image>().fillAmount, 3);
    RCC_CarControllerV3.carDamage = 101;
    Scenes.Run(1.5f);
    AssertEnds(game.GameOver);
  }

  [Fact]
  public void OnlyThePlayerHittingAnObstacleEndsTheGame()
  {
    ObstacleTriggerd obstacle = InLevel<ObstacleTriggerd>(5);
    Scenes.Run(0.1f);
    obstacle.gameObject.SendMessage("OnCollisionEnter", new Collision(Scenes.Make("Traffic")));
    Scenes.Run(10f);
    Assert.False(game.GameOver.activeSelf);
    obstacle.gameObject.SendMessage("OnCollisionEnter", new Collision(player));
    AssertEnds(game.GameOver);
  }

  [Fact]
  public void CompletingAnEarlierLevelAddsOnlyCoins()
  {
    PlayerPrefs.SetInt("jeepLevelCompleted", 5);
    PlayerPrefs.SetInt("Coins", 20);
    PlayerPrefs.SetInt("Level", 2);
    level = Scenes.Gameplay();
    Scenes.Run(0.1f);
    Assert.Equal("20", game.coinsText.text);
    game.LevelCompleteFunc();
    Scenes.Run(5.1f);
    Assert.True(game.LevelComplete.activeSelf);
    Assert.Equal(5, PlayerPrefs.GetInt("jeepLevelCompleted"));
    Assert.Equal(120, PlayerPrefs.GetInt("Coins"));
  }

  [Fact]
  public void PauseResumeAndTheSceneButtons()
  {
    SceneManager.sceneLoaded = Scenes.Build;
    PlayerPrefs.SetInt("Level", 1);
    SceneManager.LoadScene("Scene1");
    Scenes.Run(0.2f);
    game.NotificationCloseButton();
    Assert.False(game.notificationPanel.activeSelf);
    game.Pause();
    Assert.True(game.PausePanel.activeSelf);
    Assert.Equal(0.00001f, Time.timeScale);
    game.Resume();
    Assert.False(game.PausePanel.activeSelf);
    Assert.Equal(1f, Time.timeScale);
    game.GameOverFunc();
    game.Restart();
    Scenes.Run(0.2f);
    Assert.Equal("Scene1", SceneManager.GetActiveScene().name);
    Assert.Equal(0.9999f, Time.timeScale);
    Assert.True(game.notificationPanel.activeSelf);
    game.MainMenu();
    Scenes.Run(0.1f);
    Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    Assert.False(MainMenuScript.LevelPanelOn);
    SceneManager.LoadScene("Scene2");
    Scenes.Run(0.2f);
    game.Next();
    Scenes.Run(0.1f);
    Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    Assert.True(MainMenuScript.LevelPanelOn);
  }

  [Fact]
  public void MusicButtonMutesAndRestoresTheSavedVolume()
  {
    PlayerPrefs.SetString("Music", "ON");
    PlayerPrefs.SetFloat("Volume", 0.7f);
    level = Scenes.Gameplay();
    Scenes.Run(0.1f);
    Assert.Equal(1f, AudioListener.volume);
    game.Music();
    Assert.Equal(0f, AudioListener.volume);
    Assert.Same(game.s2, game.Music_btn.image.sprite);
    game.Music();
    Assert.Equal(0.7f, AudioListener.volume);
    Assert.Equal(0.7f, game.music.GetComponent<AudioSource>().volume);
    Assert.Same(game.s1, game.Music_btn.image.sprite);
    PlayerPrefs.SetFloat("Volume", 0.005f);
    game.Music();
    game.Music();
    Assert.Equal(0.5f, AudioListener.volume);
  }

  [Fact]
  public void StoredMusicOffLeavesTheLevelSilent()
  {
    PlayerPrefs.SetString("Music", "OFF");
    level = Scenes.Gameplay();
    Scenes.Run(0.1f);
    Assert.Equal(0f, AudioListener.volume);
  }

  [Fact]
  public void PracticeSetsUpTheCarAndTheCubePutsItBack()
  {
    PlayerPrefs.SetString("Controls", "Arrows");
    PlayerPrefs.SetInt("Car", 2);
    RCC_Settings.instance.useSteeringWheelForSteering = RCC_Settings.instance.useAccelerometerForSteering = true;
    PracticeScript practice = Scenes.Add<PracticeScript>("Practice");
    practice.Vehicles = new[] { Scenes.Make("Car1", null, false), Scenes.Make("Car2", null, false) };
    foreach (GameObject vehicle in practice.Vehicles)
      vehicle.AddComponent<RCC_CarControllerV3>();
    practice.Pos = new[] { Scenes.Make("Start").transform };
    practice.Pos[0].position = new Vector3(5, 0, 7);
    practice.Cameramain = Scenes.Add<RCC_Camera>("Camera").gameObject;
    PracticeCube cube = Scenes.Add<PracticeCube>("Cube");
    cube.Vehicles = practice.Vehicles;
    cube.Pos = practice.Pos;
    cube.Cameramain = practice.Cameramain;
    Scenes.Run(0.1f);
    Transform car = practice.Vehicles[1].transform;
    Assert.True(car.gameObject.activeSelf && !practice.Vehicles[0].activeSelf);
    Assert.Same(car, practice.Cameramain.GetComponent<RCC_Camera>().playerCar);
    Assert.Equal(new Vector3(5, 0, 7), car.position);
    Assert.False(RCC_Settings.instance.useSteeringWheelForSteering || RCC_Settings.instance.useAccelerometerForSteering);
    car.position = new Vector3(90, 0, 0);
    cube.gameObject.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
    Assert.Equal(new Vector3(5, 0, 7), car.position);
    Assert.True(!practice.Vehicles[0].activeSelf && PlayerPrefs.GetInt("Car") == 2);
    Assert.Same(car, practice.Cameramain.GetComponent<RCC_Camera>().playerCar);
  }

  [Fact]
  public void OrbitCameraTurnsWithTheDragAndCoasts()
  {
    CameraScript orbit = Scenes.Add<CameraScript>("Camera");
    orbit.target = Scenes.Make("Car").transform;
    Input.mouseButton0 = true;
    Input.mouseX = 1;
    Scenes.Run(0.5f);
    float yaw = orbit.transform.eulerAngles.y;
    Assert.True(yaw > 0);
    Input.mouseButton0 = false;
    Scenes.Run(0.5f);
    Assert.True(orbit.transform.eulerAngles.y > yaw);
    Input.mouseButton0 = true;
    Input.mouseX = 0;
    Input.mouseY = 10;
    Scenes.Run(5f);
    Assert.Equal(orbit.yMinLimit, orbit.transform.eulerAngles.x);
    Assert.Equal(40f, CameraScript.ClampAngle(400, -90, 90));
    Assert.Equal(-80f, CameraScript.ClampAngle(-440, -90, 90));
  }

  [Fact]
  public void SpinningObjectTurnsAtItsSpeed()
  {
    vRotateObject spinner = Scenes.Add<vRotateObject>("Coin");
    spinner.rotationSpeed = new Vector3(0, 90, 0);
    Scenes.Run(1f);
    Assert.Equal(90f, spinner.transform.eulerAngles.y, 3);
  }
}
