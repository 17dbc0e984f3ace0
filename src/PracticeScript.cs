/*
 * Sets up the practice scene on Awake. It shows the saved car, points the camera at it, moves the
 * car controller to the first spawn point, and applies the saved control scheme to the mobile
 * controller settings.
 */
using UnityEngine;

public class PracticeScript : MonoBehaviour {

	public Transform[] Pos;
	public GameObject[] Vehicles;
	public GameObject Cameramain;
	void Awake () 
	{
		// "Car" is 1-based as written by MenuManager. With no value it defaults to car 1, which is
		// index 0.
		int index = PlayerPrefs.GetInt ("Car", 1) - 1;
		Vehicles [index].SetActive (true);
		Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles [index].transform;
		// Moves RCC_CarControllerV3.Instance, not the car activated above. The result depends on
		// which object that instance is.
		RCC_CarControllerV3.Instance.transform.position = Pos[0].transform.position;
		RCC_CarControllerV3.Instance.transform.rotation = Pos [0].transform.rotation;
		RCC_Settings.instance.controllerType = RCC_Settings.ControllerType.Mobile;

		// Arrows turns off both the wheel and tilt, Steering turns on only the wheel, and Tilt
		// turns on only the accelerometer. An empty or other value keeps whatever settings were
		// already there.
		if (PlayerPrefs.GetString ("Controls") == "Arrows") {
			RCC_Settings.instance.useSteeringWheelForSteering = false;
			RCC_Settings.instance.useAccelerometerForSteering = false;
		} else if (PlayerPrefs.GetString ("Controls") == "Steering") {
			RCC_Settings.instance.useSteeringWheelForSteering = true;
			RCC_Settings.instance.useAccelerometerForSteering = false;
		} else if (PlayerPrefs.GetString ("Controls") == "Tilt") {
			RCC_Settings.instance.useSteeringWheelForSteering = false;
			RCC_Settings.instance.useAccelerometerForSteering = true;
		}
	}
}
