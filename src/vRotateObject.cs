using UnityEngine;

/// <summary>
/// Spins the object at rotationSpeed degrees per second about world axes.
/// </summary>
public class vRotateObject : MonoBehaviour {

	public Vector3 rotationSpeed;
	
	// Update is called once per frame
	void Update () {
		transform.Rotate( rotationSpeed * Time.deltaTime, Space.World );
	}
}
