// Tests share one engine, so they run one at a time, each from a clean state. Scenes are built
// as the example builds them, handlers are called as buttons would call them, and frames run.
using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest
{
  // What the scripts and the stand-ins said on the console during the test.
  protected readonly StringWriter console = new StringWriter();

  protected EngineTest()
  {
    Console.SetOut(console);
    Engine.Reset();
    RCC_CarControllerV3.Instance = null;
    RCC_CarControllerV3.driftAngle = 0;
    RCC_CarControllerV3.carDamage = 0;
    RCC_Settings.instance.useSteeringWheelForSteering = false;
    RCC_Settings.instance.useAccelerometerForSteering = false;
    MainMenuScript.LevelPanelOn = false;
  }

  protected int Said(string words) => console.ToString().Split(words).Length - 1;
}
