// Stand-in for the RCC car-controller package, which is not rebuilt: the real package computes the
// drift angle and damage from the car's physics; here the host sets them as the driving would.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
  public static RCC_CarControllerV3 Instance;
  public static float driftAngle;
  public static float carDamage;

  private void Awake() => Instance = this;
}

public class RCC_Settings
{
  public enum BehaviorType { Drift }
  public enum ControllerType { Mobile }

  public static readonly RCC_Settings instance = new RCC_Settings();

  public BehaviorType behaviorType;
  public ControllerType controllerType;
  public bool useSteeringWheelForSteering;
  public bool useAccelerometerForSteering;
}

public class RCC_Camera : MonoBehaviour
{
  public Transform playerCar;
}

public class RCC_Demo { }
