/*
 * On Start, removes a car's buy button if that car was saved as "Unlocked".
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockWeapons : MonoBehaviour {

	public GameObject select;
	public GameObject weaponMoney;
	void Start () {
		// The key is the parent's name, the same key BuyWeapon writes. A missing key gives
		// "locked".
		if (PlayerPrefs.GetString (transform.parent.gameObject.name, "locked") == "Unlocked") {
			GetComponent<Image> ().enabled = false;
			select.GetComponent<Image> ().enabled = true;
			weaponMoney.SetActive (false);
			Destroy (gameObject);
		}
	}
}
