// The start: a new player's first level, from the main menu to the level's end and back, with the
// engine's part played by Scenes. Frames are not real time, so it runs in a few seconds.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
  static void Show(string step)
  {
    string[] panels = { "MainMenu", "Vehicles", "GameMode", "LevelSelection", "Loading", "Notification", "Notice", "Pause", "GameOver", "LevelComplete" };
    Console.WriteLine($"== {step} [{SceneManager.GetActiveScene().name}]");
    Console.WriteLine("   panels on: " + string.Join(", ", panels.Where(p => GameObject.Find(p))));
    Console.WriteLine("   coins: " + GameObject.Find("Coins").GetComponent<Text>().text);
  }

  static void ShowIcons() => Console.WriteLine("   level icons enabled: " +
    string.Join(", ", Enumerable.Range(1, 3).Where(n => GameObject.Find("Level" + n).GetComponent<Button>().enabled)));

  public static void Main()
  {
    SceneManager.sceneLoaded = Scenes.Build;
    SceneManager.LoadScene("MainMenu");
    Scenes.Run(0.2f);
    MenuManager menu = Object.FindObjectOfType<MenuManager>();
    Show("Main menu");
    menu.Play();
    menu.thisWeapon(menu.vehiclesPanel.transform.GetChild(0).gameObject);
    menu.NextWeapon(menu.vehiclesPanel.transform.GetChild(1).gameObject);
    Show("Garage, car " + menu.vehicles.Single(car => car.activeSelf).name + " in view");
    menu.SelectWeapon(GameObject.Find("Select"));
    Show("Car " + PlayerPrefs.GetInt("Car") + " selected");
    menu.SceneVal(1);
    menu.DeactivateMenu(menu.gameMode);
    menu.ActivateMenu(menu.levelSelectionPanel);
    Scenes.Run(0.1f);
    Show("Career mode: level selection");
    ShowIcons();
    menu.PlayLevel(1);
    Scenes.Run(1.5f);
    Console.WriteLine($"   loading bar: {GameObject.Find("LoadingBar").GetComponent<Slider>().value:P0}");
    Scenes.RunUntil(() => SceneManager.GetActiveScene().name == "Scene1");
    Scenes.Run(0.1f);
    Show("Level 1");
    Text goal = GameObject.Find("NoticeText").GetComponent<Text>();
    Slider bar = GameObject.Find("DriftBar").GetComponent<Slider>();
    Text timer = GameObject.Find("Timer").GetComponent<Text>();
    Scenes.Run(0.5f);
    Console.WriteLine($"   goal so far: \"{goal.text}\"");
    Scenes.Run(3f);
    Console.WriteLine($"   goal: \"{goal.text}\"; timer {timer.text}");
    RCC_CarControllerV3.driftAngle = 15;
    Scenes.Run(5f);
    Console.WriteLine($"   drifting: drift bar {bar.value:0.0} of {bar.maxValue}; timer {timer.text}");
    Scenes.RunUntil(() => GameObject.Find("LevelComplete"));
    RCC_CarControllerV3.driftAngle = 0;
    Show($"Drift bar full ({bar.value} of {bar.maxValue})");
    Console.WriteLine("   stored coins: " + PlayerPrefs.GetInt("Coins"));
    Object.FindObjectOfType<GameManagerScript>().Next();
    Scenes.RunUntil(() => SceneManager.GetActiveScene().name == "MainMenu");
    Scenes.Run(0.1f);
    menu = Object.FindObjectOfType<MenuManager>();
    menu.DeactivateMenu(menu.mainMenuPanel);
    menu.ActivateMenu(menu.levelSelectionPanel);
    Scenes.Run(0.1f);
    Show("Back on the main menu, level selection");
    ShowIcons();
  }
}
