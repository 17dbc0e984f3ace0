using UnityEngine;

/// <summary>
/// Vehicle script; MenuManager only declares a field of this type.
/// </summary>
public class CarScript : MonoBehaviour {
}
