/*
 * Sets up the chosen level when the scene loads. Awake reads the saved car and level number from
 * PlayerPrefs and switches on the matching vehicle. For a level N from 1 to 25 it points the
 * camera at that vehicle, activates level root N-1, moves the car to spawn N-1 and loads that
 * level's time limit into the Timer, and for some levels it also turns on rain; it then applies
 * the saved steering mode. Start, which Unity runs after Awake, types the level's objective onto
 * the notification text and schedules offText to hide the notification panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
  /// <summary>
  /// Level root objects, one per level; level N uses element N-1, so reaching every branch needs at
  /// least 25 entries.
  /// </summary>
  public GameObject[] Levels;
  /// <summary>
  /// Spawn points matched by index to Levels; only their position and rotation are copied onto the
  /// car.
  /// </summary>
  public Transform[] Pos;
  /// <summary>
  /// Selectable cars, indexed by the saved one-based Car preference minus one.
  /// </summary>
  public GameObject[] Vehicles;
  public GameObject Cameramain;
  /// <summary>
  /// Panel that offText hides once the objective has been shown for the level's delay.
  /// </summary>
  public GameObject notifyImage;
  /// <summary>
  /// Per-level time limits: x is minutes and y is seconds, both copied straight into the Timer, so
  /// level N's limit is timer[N-1]; for example (2, 30) gives two minutes thirty seconds.
  /// </summary>
  public Vector2[] timer;
  /// <summary>
  /// Rain effect, switched on only by the rainy level branches below.
  /// </summary>
  public GameObject Rain;
  /// <summary>
  /// Object whose Text component receives the typed objective message.
  /// </summary>
  public GameObject nText;
  /// <summary>
  /// Found in Awake so that Start can use it; if the scene has no active TypeWriterEffect it stays
  /// null and Start fails on its first ShowText call.
  /// </summary>
  private TypeWriterEffect tEffect;

  /// <summary>
  /// For objects active when the scene loads, all Awake calls run before any Start, so the car
  /// position and timer values set here are already in place when Start methods read them.
  /// </summary>
  private void Awake()
  {
    // Car defaults to 1 when never saved, giving index 0; a saved 3 selects Vehicles[2]. The saved
    // value must lie between 1 and Vehicles.Length.
    int index = PlayerPrefs.GetInt("Car", 1) - 1;
    // Only the chosen vehicle is switched on here; the others keep the active state the scene gave
    // them.
    this.Vehicles[index].SetActive(true);
    // Looked up before the level branches, so it is set even when no level number matches.
    this.tEffect = Object.FindObjectOfType<TypeWriterEffect>();
    // The branches differ only in the slot index (level minus one) and in whether rain is enabled.
    // GetInt returns 0 when Level was never saved, which matches no branch, so no level root,
    // spawn point or time limit is applied and the camera target is left as it was.
    if (PlayerPrefs.GetInt("Level") == 1)
    {
      // The camera follows the vehicle activated above, through RCC_Camera.playerCar.
      this.Cameramain.GetComponent<RCC_Camera>().playerCar = this.Vehicles[index].transform;
      this.Levels[0].gameObject.SetActive(true);
      // The car is moved through the static RCC_CarControllerV3.Instance rather than through
      // Vehicles[index], so Instance must already refer to the chosen car when this runs.
      RCC_CarControllerV3.Instance.transform.position = this.Pos[0].transform.position;
      RCC_CarControllerV3.Instance.transform.rotation = this.Pos[0].transform.rotation;
      // FindObjectOfType searches the scene on each call, so every branch does two searches; it
      // finds only active objects, so the Timer must be active when Awake runs.
      Object.FindObjectOfType<Timer>().minutes = this.timer[0].x;
      Object.FindObjectOfType<Timer>().seconds = this.timer[0].y;
    }
    else if (PlayerPrefs.GetInt("Level") == 2)
    {
      this.Cameramain.GetComponent<RCC_Camera>().playerCar = this.Vehicles[index].transform;
      this.Levels[1].gameObject.SetActive(true);
      // Rain is switched on for levels 2, 5, 8, 15, 18, 21 and 25; in every other level it keeps
      // its scene state.
      this.Rain.SetActive(true);
      RCC_CarControllerV3.Instance.transform.position = this.Pos[1].transform.position;
      RCC_CarControllerV3.Instance.transform.rotation = this.Pos[1].transform.rotation;
      Object.FindObjectOfType<Timer>().minutes = this.timer[1].x;
      Object.FindObjectOfType<Timer>().seconds = this.timer[1].y;
    }
    else if (PlayerPrefs.GetInt("Level") == 3)
    {
      this.Cameramain.GetComponent<RCC_Camera>().playerCar = this.Vehicles[index].transform;
      this.Levels[2].gameObject.SetActive(true);
      RCC_CarControllerV3.Instance.transform.position = this.Pos[2].transform.position;
      RCC_CarControllerV3.Instance.transform.rotation = this.Pos[2].transform.rotation;
      Object.FindObjectOfType<Timer>().minutes = this.timer[2].x;
      Object.FindObjectOfType<Timer>().seconds = this.timer[2].y;
    }
    else if (PlayerPrefs.GetInt("Level") == 4)
    {
      this.Cameramain.GetComponent<RCC_Camera>().playerCar = this.Vehicles[index].transform;
      // Level 4 uses slot 3 without rain; apart from the index, its setup is the same as levels 1
      // and 3.
      this.Levels[3].gameObject.SetActive(true);
      RCC_CarControllerV3.Instance.transform.position = this.Pos[3].transform.position;
      RCC_CarControllerV3.Instance.transform.rotation = this.Pos[3].transform.rotation;
      Object.FindObjectOfType<Timer>().minutes = this.timer[3].x;
      Object.FindObjectOfType<Timer>().seconds = this.timer[3].y;
    }
    else if (PlayerPrefs.GetInt("Level") == 5)
    {
      this.Cameramain.GetComponent<RCC_Camera>().playerCar = this.Vehicles[index].transform;
      this.Rain.SetActive(true);
      this.Levels[4].gameObject.SetActive(true);
      RCC_CarControllerV3.Instance.transform.position = this.Pos[4].transform.position;
      RCC_CarControllerV3.Instance.transform.rotation = this.Pos[4].transform.rotation;
      Object.FindObjectOfType<Timer>().minutes = this.timer[4].x;
      Object.FindObjectOfType<Timer>().seconds = this.timer[4].y;
    }
    else if (PlayerPrefs.GetInt("Level") == 6)
    {
      this.Cameramain.GetComponent<RCC_Camera>().playerCar = this.Vehicles[index].transform;
      this.Levels[5].gameObject.SetActive(true);
      RCC_CarControllerV3.Instance.transform.position = this.Pos[5].transform.position;
      RCC_CarControllerV3.Instance.transform.rotation = this.Pos[5].transform.rotation;
      Object.FindObjectOfType<Timer>().minutes = this.timer[5].x;
      Object.FindObjectOfType<Timer>().seconds = this.timer[5].y;
    }
    else if (PlayerPrefs.GetInt("Level") == 7)
    {
      this.Cameramain.GetComponent<RCC_Camera>().playerCar = this.Vehicles[index].transform;
      this.Levels[6].gameObject.SetActive(true);
      RCC_CarControllerV3.Instance.transform.position = this.Pos[6].transform.position;
      RCC_CarControllerV3.Instance.transform.rotation = this.Pos[6].transform.rotation;
      Object.FindObjectOfType<Timer>().minutes = this.timer[6].x;
      Object.FindObjectOfType<Timer>().seconds = this.timer[6].y;
    }
    else if (PlayerPrefs.GetInt("Level") == 8)
    {
      // Level 8 uses slot 7 and is another rainy level.
      this.Cameramain.GetComponent<RCC_Camera>().playerCar = this.Vehicles[index].transform;
      this.Rain.SetActive(true);
      this.Levels[7].gameObject.SetActive(true);
      RCC_CarControllerV3.Instance.transform.position = this.Pos[7].transform.position;
      RCC_CarControllerV3.Instance.transform.rotation = this.Pos[7].transform.rotation;
      Object.FindObjectOfType<Timer>().minutes = this.timer[7].x;
      Object.FindObjectOfType<Timer>().seconds = this.timer[7].y;
    }
    else if (PlayerPrefs.GetInt("Level") == 9)
    {
      this.Cameramain.GetComponent<RCC_Camera>().playerCar = this.Vehicles[index].transform;
      this.Levels[8].gameObject.SetActive(true);
      RCC_CarControllerV3.Instance.transform.position = this.Pos[8].transform.position;
      RCC_CarControllerV3.Instance.transform.rotation = this.Pos[8].transform.rotation;
      Object.FindObjectOfType<Timer>().minutes = this.timer[8].x;
      Object.FindObjectOfType<Timer>().seconds = this.timer[8].y;
    }
    else if (PlayerPrefs.GetInt("Level") == 10)
    {
      this.Cameramain.GetComponent<RCC_Camera>().playerCar = this.Vehicles[index].transform;
      this.Levels[9].gameObject.SetActive(true);
      RCC_CarControllerV3.Instance.transform.position = this.Pos[9].transform.position;
      RCC_CarControllerV3.Instance.transform.rotation = this.Pos[9].transform.rotation;
      Object.FindObjectOfType<Timer>().minutes = this.timer[9].x;
      Object.FindObjectOfType<Timer>().seconds = this.timer[9].y;
    }
    else if (PlayerPrefs.GetInt("Level") == 11)
    {
      this.Cameramain.GetComponent<RCC_Camera>().playerCar = this.Vehicles[index].transform;
      this.Levels[10].gameObject.SetActive(true);
      RCC_CarControllerV3.Instance.transform.position = this.Pos[10].transform.position;
      RCC_CarControllerV3.Instance.transform.rotation = this.Pos[10].transform.rotation;
      Object.FindObjectOfType<Timer>().minutes = this.timer[10].x;
      Object.FindObjectOfType<Timer>().seconds = this.timer[10].y;
    }
    else if (PlayerPrefs.GetInt("Level") == 12)
    {
      // Level 12 uses slot 11; as in every branch, the same vehicle is assigned to the camera
      // whatever the level.
      this.Cameramain.GetComponent<RCC_Camera>().playerCar = this.Vehicles[index].transform;
      this.Levels[11].gameObject.SetActive(true);
      RCC_CarControllerV3.Instance.transform.position = this.Pos[11].transform.position;
      RCC_CarControllerV3.Instance.transform.rotation = this.Pos[11].transform.rotation;
      Object.FindObjectOfType<Timer>().minutes = this.timer[11].x;
      Object.FindObjectOfType<Timer>().seconds = this.timer[11].y;
    }
    else if (PlayerPrefs.GetInt("Level") == 13)
    {
      this.Cameramain.GetComponent<RCC_Camera>().playerCar = this.Vehicles[index].transform;
      this.Levels[12].gameObject.SetActive(true);
      RCC_CarControllerV3.Instance.transform.position = this.Pos[12].transform.position;
      RCC_CarControllerV3.Instance.transform.rotation = this.Pos[12].transform.rotation;
      Object.FindObjectOfType<Timer>().minutes = this.timer[12].x;
      Object.FindObjectOfType<Timer>().seconds = this.timer[12].y;
    }
    else if (PlayerPrefs.GetInt("Level") == 14)
    {
      this.Cameramain.GetComponent<RCC_Camera>().playerCar = this.Vehicles[index].transform;
      this.Levels[13].gameObject.SetActive(true);
      RCC_CarControllerV3.Instance.transform.position = this.Pos[13].transform.position;
      RCC_CarControllerV3.Instance.transform.rotation = this.Pos[13].transform.rotation;
      Object.FindObjectOfType<Timer>().minutes = this.timer[13].x;
      Object.FindObjectOfType<Timer>().seconds = this.timer[13].y;
    }
    else if (PlayerPrefs.GetInt("Level") == 15)
    {
      // Level 15 uses slot 14 and enables rain.
      this.Cameramain.GetComponent<RCC_Camera>().playerCar = this.Vehicles[index].transform;
      this.Rain.SetActive(true);
      this.Levels[14].gameObject.SetActive(true);
      RCC_CarControllerV3.Instance.transform.position = this.Pos[14].transform.position;
      RCC_CarControllerV3.Instance.transform.rotation = this.Pos[14].transform.rotation;
      Object.FindObjectOfType<Timer>().minutes = this.timer[14].x;
      Object.FindObjectOfType<Timer>().seconds = this.timer[14].y;
    }
    else if (PlayerPrefs.GetInt("Level") == 16)
    {
      this.Cameramain.GetComponent<RCC_Camera>().playerCar = this.Vehicles[index].transform;
      this.Levels[15].gameObject.SetActive(true);
      RCC_CarControllerV3.Instance.transform.position = this.Pos[15].transform.position;
      RCC_CarControllerV3.Instance.transform.rotation = this.Pos[15].transform.rotation;
      Object.FindObjectOfType<Timer>().minutes = this.timer[15].x;
      Object.FindObjectOfType<Timer>().seconds = this.timer[15].y;
    }
    else if (PlayerPrefs.GetInt("Level") == 17)
    {
      this.Cameramain.GetComponent<RCC_Camera>().playerCar = this.Vehicles[index].transform;
      this.Levels[16].gameObject.SetActive(true);
      RCC_CarControllerV3.Instance.transform.position = this.Pos[16].transform.position;
      RCC_CarControllerV3.Instance.transform.rotation = this.Pos[16].transform.rotation;
      Object.FindObjectOfType<Timer>().minutes = this.timer[16].x;
      Object.FindObjectOfType<Timer>().seconds = this.timer[16].y;
    }
    else if (PlayerPrefs.GetInt("Level") == 18)
    {
      // Level 18 uses slot 17 and enables rain.
      this.Cameramain.GetComponent<RCC_Camera>().playerCar = this.Vehicles[index].transform;
      this.Rain.SetActive(true);
      this.Levels[17].gameObject.SetActive(true);
      RCC_CarControllerV3.Instance.transform.position = this.Pos[17].transform.position;
      RCC_CarControllerV3.Instance.transform.rotation = this.Pos[17].transform.rotation;
      Object.FindObjectOfType<Timer>().minutes = this.timer[17].x;
      Object.FindObjectOfType<Timer>().seconds = this.timer[17].y;
    }
    else if (PlayerPrefs.GetInt("Level") == 19)
    {
      this.Cameramain.GetComponent<RCC_Camera>().playerCar = this.Vehicles[index].transform;
      this.Levels[18].gameObject.SetActive(true);
      RCC_CarControllerV3.Instance.transform.position = this.Pos[18].transform.position;
      RCC_CarControllerV3.Instance.transform.rotation = this.Pos[18].transform.rotation;
      Object.FindObjectOfType<Timer>().minutes = this.timer[18].x;
      Object.FindObjectOfType<Timer>().seconds = this.timer[18].y;
    }
    else if (PlayerPrefs.GetInt("Level") == 20)
    {
      this.Cameramain.GetComponent<RCC_Camera>().playerCar = this.Vehicles[index].transform;
      this.Levels[19].gameObject.SetActive(true);
      RCC_CarControllerV3.Instance.transform.position = this.Pos[19].transform.position;
      RCC_CarControllerV3.Instance.transform.rotation = this.Pos[19].transform.rotation;
      Object.FindObjectOfType<Timer>().minutes = this.timer[19].x;
      Object.FindObjectOfType<Timer>().seconds = this.timer[19].y;
    }
    else if (PlayerPrefs.GetInt("Level") == 21)
    {
      // Level 21 uses slot 20 and enables rain.
      this.Cameramain.GetComponent<RCC_Camera>().playerCar = this.Vehicles[index].transform;
      this.Rain.SetActive(true);
      this.Levels[20].gameObject.SetActive(true);
      RCC_CarControllerV3.Instance.transform.position = this.Pos[20].transform.position;
      RCC_CarControllerV3.Instance.transform.rotation = this.Pos[20].transform.rotation;
      Object.FindObjectOfType<Timer>().minutes = this.timer[20].x;
      Object.FindObjectOfType<Timer>().seconds = this.timer[20].y;
    }
    else if (PlayerPrefs.GetInt("Level") == 22)
    {
      this.Cameramain.GetComponent<RCC_Camera>().playerCar = this.Vehicles[index].transform;
      this.Levels[21].gameObject.SetActive(true);
      RCC_CarControllerV3.Instance.transform.position = this.Pos[21].transform.position;
      RCC_CarControllerV3.Instance.transform.rotation = this.Pos[21].transform.rotation;
      Object.FindObjectOfType<Timer>().minutes = this.timer[21].x;
      Object.FindObjectOfType<Timer>().seconds = this.timer[21].y;
    }
    else if (PlayerPrefs.GetInt("Level") == 23)
    {
      this.Cameramain.GetComponent<RCC_Camera>().playerCar = this.Vehicles[index].transform;
      this.Levels[22].gameObject.SetActive(true);
      RCC_CarControllerV3.Instance.transform.position = this.Pos[22].transform.position;
      RCC_CarControllerV3.Instance.transform.rotation = this.Pos[22].transform.rotation;
      Object.FindObjectOfType<Timer>().minutes = this.timer[22].x;
      Object.FindObjectOfType<Timer>().seconds = this.timer[22].y;
    }
    else if (PlayerPrefs.GetInt("Level") == 24)
    {
      this.Cameramain.GetComponent<RCC_Camera>().playerCar = this.Vehicles[index].transform;
      this.Levels[23].gameObject.SetActive(true);
      RCC_CarControllerV3.Instance.transform.position = this.Pos[23].transform.position;
      RCC_CarControllerV3.Instance.transform.rotation = this.Pos[23].transform.rotation;
      Object.FindObjectOfType<Timer>().minutes = this.timer[23].x;
      Object.FindObjectOfType<Timer>().seconds = this.timer[23].y;
    }
    else if (PlayerPrefs.GetInt("Level") == 25)
    {
      // Level 25 is the last branch and uses slot 24; it also enables rain.
      this.Cameramain.GetComponent<RCC_Camera>().playerCar = this.Vehicles[index].transform;
      this.Rain.SetActive(true);
      this.Levels[24].gameObject.SetActive(true);
      RCC_CarControllerV3.Instance.transform.position = this.Pos[24].transform.position;
      RCC_CarControllerV3.Instance.transform.rotation = this.Pos[24].transform.rotation;
      Object.FindObjectOfType<Timer>().minutes = this.timer[24].x;
      Object.FindObjectOfType<Timer>().seconds = this.timer[24].y;
    }
    // The controller type is set to Mobile for every level, including when no level branch
    // matched.
    RCC_Settings.instance.controllerType = RCC_Settings.ControllerType.Mobile;
    // Controls is compared exactly and case-sensitively. An unset key returns an empty string,
    // which matches none of the three modes, so both steering flags keep whatever values
    // RCC_Settings already held.
    if (PlayerPrefs.GetString("Controls") == "Arrows")
    {
      // Arrows clears both the steering wheel flag and the accelerometer flag.
      RCC_Settings.instance.useSteeringWheelForSteering = false;
      RCC_Settings.instance.useAccelerometerForSteering = false;
    }
    else if (PlayerPrefs.GetString("Controls") == "Steering")
    {
      // Steering turns on only the steering wheel flag; none of these branches leaves both flags
      // true.
      RCC_Settings.instance.useSteeringWheelForSteering = true;
      RCC_Settings.instance.useAccelerometerForSteering = false;
    }
    else if (PlayerPrefs.GetString("Controls") == "Tilt")
    {
      // Tilt turns on the accelerometer and turns off the steering wheel.
      RCC_Settings.instance.useSteeringWheelForSteering = false;
      RCC_Settings.instance.useAccelerometerForSteering = true;
    }
  }

  /// <summary>
  /// Uses tEffect found in Awake and expects nText to carry a Text component. Each branch passes a
  /// fixed message and schedules offText after a delay of 8 to 15 seconds chosen per level.
  /// </summary>
  private void Start()
  {
    if (PlayerPrefs.GetInt("Level") == 1)
    {
      // offText is invoked by its name as a string, so renaming that method would stop the panel
      // from being hidden without any compile error.
      this.tEffect.ShowText("Complete drift bar to finish the level.  ", this.nText.GetComponent<Text>());
      // Level 1 hides its panel after 8 seconds, the shortest delay, which it shares only with
      // level 2.
      this.Invoke("offText", 8f);
    }
    else if (PlayerPrefs.GetInt("Level") == 2)
    {
      this.tEffect.ShowText("Complete 2 Laps to clear the level. ", this.nText.GetComponent<Text>());
      this.Invoke("offText", 8f);
    }
    else if (PlayerPrefs.GetInt("Level") == 3)
    {
      this.tEffect.ShowText("Complete drift bar within time to finish the level.  ", this.nText.GetComponent<Text>());
      // The delay is set by hand for each level and is not computed from the message length.
      this.Invoke("offText", 10f);
    }
    else if (PlayerPrefs.GetInt("Level") == 4)
    {
      this.tEffect.ShowText("Complete 1 lap and avoid desctroying your car to finish the level.  ", this.nText.GetComponent<Text>());
      this.Invoke("offText", 15f);
    }
    else if (PlayerPrefs.GetInt("Level") == 5)
    {
      this.tEffect.ShowText("Complete drift bar and avoid obstacles to finish the level.  ", this.nText.GetComponent<Text>());
      this.Invoke("offText", 15f);
    }
    else if (PlayerPrefs.GetInt("Level") == 6)
    {
      this.tEffect.ShowText("Clear 2 checkpoints with drifts to complete the level.  ", this.nText.GetComponent<Text>());
      this.Invoke("offText", 10f);
    }
    else if (PlayerPrefs.GetInt("Level") == 7)
    {
      // Level 7 waits 12 seconds, a delay shared only with level 8.
      this.tEffect.ShowText("Clear 3 checkpoints with drifts within time to complete the level.  ", this.nText.GetComponent<Text>());
      this.Invoke("offText", 12f);
    }
    else if (PlayerPrefs.GetInt("Level") == 8)
    {
      this.tEffect.ShowText("Complete the Drift bar without hitting obstacles to clear the level.  ", this.nText.GetComponent<Text>());
      this.Invoke("offText", 12f);
    }
    else if (PlayerPrefs.GetInt("Level") == 9)
    {
      this.tEffect.ShowText("Clear 3 checkpoints with drifts within time and avoid car damage to complete the level. ", this.nText.GetComponent<Text>());
      this.Invoke("offText", 15f);
    }
    else if (PlayerPrefs.GetInt("Level") == 10)
    {
      this.tEffect.ShowText("Complete the Drift bar without hitting obstacles within time to clear the level. ", this.nText.GetComponent<Text>());
      this.Invoke("offText", 15f);
    }
    else if (PlayerPrefs.GetInt("Level") == 11)
    {
      this.tEffect.ShowText("Complete drift bar within time to finish the level. ", this.nText.GetComponent<Text>());
      this.Invoke("offText", 10f);
    }
    else if (PlayerPrefs.GetInt("Level") == 12)
    {
      this.tEffect.ShowText("Complete Drift bar within time and dont damage your vehicle. ", this.nText.GetComponent<Text>());
      this.Invoke("offText", 10f);
    }
    else if (PlayerPrefs.GetInt("Level") == 13)
    {
      this.tEffect.ShowText("Complete Drift bar within time without hitting obstacles to complete the level. ", this.nText.GetComponent<Text>());
      this.Invoke("offText", 15f);
    }
    else if (PlayerPrefs.GetInt("Level") == 14)
    {
      // Levels 14 onward all wait 15 seconds.
      this.tEffect.ShowText("Complete 5 checkpoints with dirft to complete the level. ", this.nText.GetComponent<Text>());
      this.Invoke("offText", 15f);
    }
    else if (PlayerPrefs.GetInt("Level") == 15)
    {
      this.tEffect.ShowText("Complete 5 checkpoints with dirft within time to complete the level.", this.nText.GetComponent<Text>());
      this.Invoke("offText", 15f);
    }
    else if (PlayerPrefs.GetInt("Level") == 16)
    {
      this.tEffect.ShowText("Complete 1 Lap within time and dont damage your car. ", this.nText.GetComponent<Text>());
      this.Invoke("offText", 15f);
    }
    else if (PlayerPrefs.GetInt("Level") == 17)
    {
      this.tEffect.ShowText("Complete 7 checkpoints with dirft within time to complete the level. ", this.nText.GetComponent<Text>());
      this.Invoke("offText", 15f);
    }
    else if (PlayerPrefs.GetInt("Level") == 18)
    {
      this.tEffect.ShowText("Reach the destination point and complete drift bar with in time. ", this.nText.GetComponent<Text>());
      this.Invoke("offText", 15f);
    }
    else if (PlayerPrefs.GetInt("Level") == 19)
    {
      this.tEffect.ShowText("Reach the destination point and complete drift bar with in time and dont damage your vahicle. ", this.nText.GetComponent<Text>());
      this.Invoke("offText", 15f);
    }
    else if (PlayerPrefs.GetInt("Level") == 20)
    {
      this.tEffect.ShowText("Reach the destination point with drifts without hitting obstacle to clear the level. ", this.nText.GetComponent<Text>());
      this.Invoke("offText", 15f);
    }
    else if (PlayerPrefs.GetInt("Level") == 21)
    {
      this.tEffect.ShowText("Complete 8 checkpoints with dirft within time to complete the level. ", this.nText.GetComponent<Text>());
      this.Invoke("offText", 15f);
    }
    else if (PlayerPrefs.GetInt("Level") == 22)
    {
      this.tEffect.ShowText("Complete Drift bar within time without hitting obstacles to complete the level.", this.nText.GetComponent<Text>());
      this.Invoke("offText", 15f);
    }
    else if (PlayerPrefs.GetInt("Level") == 23)
    {
      this.tEffect.ShowText("Reach the destination point and complete drift bar with in time and dont damage your vahicle. ", this.nText.GetComponent<Text>());
      this.Invoke("offText", 15f);
    }
    else if (PlayerPrefs.GetInt("Level") == 24)
    {
      this.tEffect.ShowText("Complete 9 checkpoints with dirft within time to complete the level.  ", this.nText.GetComponent<Text>());
      this.Invoke("offText", 15f);
    }
    else if (PlayerPrefs.GetInt("Level") == 25)
    {
      // Level 25 is the last case. Any Level value outside 1 to 25 shows no message and never
      // schedules offText, so the notification panel keeps its scene state.
      this.tEffect.ShowText("Complete 10 checkpoints with dirft within time and dont damage your vahicle.", this.nText.GetComponent<Text>());
      this.Invoke("offText", 15f);
    }
  }

  /// <summary>
  /// Hides only notifyImage. Whether the typed text disappears too depends on nText being part of
  /// that panel.
  /// </summary>
  public void offText() => this.notifyImage.SetActive(false);
}
