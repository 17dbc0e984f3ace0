using UnityEngine;

/// <summary>
/// On trigger entry, moves the player car back to the first spawn point.
/// </summary>
public class PracticeCube : MonoBehaviour {
	public Transform[] Pos;
	public GameObject[] Vehicles;
	public GameObject Cameramain;
	void Awake () 
	{
		// Stores car 1 only when no car is chosen, so practice keeps the player's pick.
		PlayerPrefs.SetInt ("Car", PlayerPrefs.GetInt ("Car", 1));
	}
	void OnTriggerEnter()
	{
		// Car number is 1-based; subtracting one gives the array index.
		int index = PlayerPrefs.GetInt ("Car", 1) - 1;
		Vehicles [index].SetActive (true);
		RCC_CarControllerV3.Instance.transform.position = Pos [0].transform.position;
		RCC_CarControllerV3.Instance.transform.rotation = Pos [0].transform.rotation;
		Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles [index].transform;
	}
}
