/*
 * Builds the gameplay scene from choices stored in PlayerPrefs and checks how the level, car,
 * camera, timer, goal text, drift bar and damage react as simulated time advances. Each test
 * stores prefs first, calls Scenes.Gameplay, then runs time with Scenes.Run or Scenes.RunUntil and
 * asserts.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class LevelTests : EngineTest
{
  [Fact]
  public void LevelSetupTurnsOnTheChosenCarAndLevelAndTypesTheGoal()
  {
    // Stored level and car numbers are one-based, so 2 picks element 1 of Levels, Vehicles and
    // Pos.
    PlayerPrefs.SetInt("Level", 2);
    PlayerPrefs.SetInt("Car", 2);
    PlayerPrefs.SetString("Controls", "Tilt");
    LevelManager level = Scenes.Gameplay();
    // Set before the first Run; that run's 0.1 s step is why seconds may already read as low as
    // 14.8.
    level.timer[1] = new Vector2(3, 15);
    Scenes.Run(0.1f);
    Assert.True(level.Vehicles[1].activeSelf);
    Assert.False(level.Vehicles[0].activeSelf);
    Assert.True(level.Levels[1].activeSelf);
    Assert.False(level.Levels[0].activeSelf);
    Assert.Same(level.Vehicles[1].transform, level.Cameramain.GetComponent<RCC_Camera>().playerCar);
    Assert.Equal(level.Pos[1].position, level.Vehicles[1].transform.position);
    Assert.Equal(level.Pos[1].rotation, level.Vehicles[1].transform.rotation);
    Timer timer = Object.FindObjectOfType<Timer>();
    Assert.Equal(3, timer.minutes);
    Assert.InRange(timer.seconds, 14.8f, 15f);
    Assert.True(level.Rain.activeSelf);
    Assert.True(RCC_Settings.instance.useAccelerometerForSteering);
    Assert.False(RCC_Settings.instance.useSteeringWheelForSteering);
    // The goal is expected to type out gradually: partial after 0.1 s, complete by about 7.9 s,
    // with the notify image gone 0.3 s later.
    Text goal = level.nText.GetComponent<Text>();
    Assert.StartsWith("Co", goal.text);
    Assert.NotEqual("Complete 2 Laps to clear the level. ", goal.text);
    Scenes.Run(7.8f);
    Assert.Equal("Complete 2 Laps to clear the level. ", goal.text);
    Assert.True(level.notifyImage.activeSelf);
    Scenes.Run(0.3f);
    Assert.False(level.notifyImage.activeSelf);
  }

  [Fact]
  public void WithNoLevelStoredOnlyTheCarAndSteeringAreSet()
  {
    // With no stored Level only the default first car and the steering choice apply: no level,
    // camera target, start pose, running timer or rain.
    PlayerPrefs.SetString("Controls", "Steering");
    LevelManager level = Scenes.Gameplay();
    Scenes.Run(0.1f);
    Assert.True(level.Vehicles[0].activeSelf);
    Assert.All(level.Levels, o => Assert.False(o.activeSelf));
    Assert.Null(level.Cameramain.GetComponent<RCC_Camera>().playerCar);
    Assert.NotEqual(level.Pos[0].rotation, level.Vehicles[0].transform.rotation);
    Assert.True(Object.FindObjectOfType<Timer>().timeOver);
    Assert.False(level.Rain.activeSelf);
    Assert.True(RCC_Settings.instance.useSteeringWheelForSteering);
    Scenes.Run(20f);
    Assert.Equal("", level.nText.GetComponent<Text>().text);
    Assert.True(level.notifyImage.activeSelf);
  }

  [Fact]
  public void FullDriftBarCompletesTheLevelAfterSlowMotion()
  {
    PlayerPrefs.SetInt("Level", 1);
    PlayerPrefs.SetInt("Coins", 50);
    LevelManager level = Scenes.Gameplay();
    Scenes.Run(0.1f);
    Slider bar = level.Levels[0].GetComponent<DriftScript>().slider;
    GameObject complete = GameObject.Find("GameManager").GetComponent<GameManagerScript>().LevelComplete;
    // A negative angle is expected to fill the bar too; 9.8 to 9.95 after 19.8 s works out to
    // about half a unit per second.
    RCC_CarControllerV3.driftAngle = -12;
    Scenes.Run(19.8f);
    Assert.InRange(bar.value, 9.8f, 9.95f);
    Scenes.RunUntil(() => bar.value >= bar.maxValue);
    // A full bar slows time to 0.4 before the complete panel shows; finishing level 1 stores 2 as
    // the furthest level and adds 100 coins to the 50.
    Scenes.Run(0.6f);
    Assert.Equal(0.4f, Time.timeScale);
    Assert.False(complete.activeSelf);
    Scenes.Run(5f);
    Assert.True(complete.activeSelf);
    Assert.Equal(2, PlayerPrefs.GetInt("jeepLevelCompleted"));
    Assert.Equal(150, PlayerPrefs.GetInt("Coins"));
  }

  [Fact]
  public void DamageOverAHundredEndsTheDriftLevelInstead()
  {
    PlayerPrefs.SetInt("Level", 1);
    LevelManager level = Scenes.Gameplay();
    DriftScript drift = level.Levels[0].GetComponent<DriftScript>();
    drift.damage = true;
    Scenes.Run(0.1f);
    RCC_CarControllerV3.carDamage = 42.4f;
    Scenes.Run(0.1f);
    Assert.Equal(0.42f, drift.damageImage.fillAmount, 3);
    // Damage over 100 must win over an angle that would fill the bar within 30 s: game over shows
    // and jeepLevelCompleted stays at its unset 0.
    RCC_CarControllerV3.carDamage = 120;
    RCC_CarControllerV3.driftAngle = 30;
    Scenes.Run(30f);
    GameManagerScript game = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
    Assert.True(game.GameOver.activeSelf);
    Assert.False(game.LevelComplete.activeSelf);
    Assert.Equal(0, PlayerPrefs.GetInt("jeepLevelCompleted"));
  }
}
