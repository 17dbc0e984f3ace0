/*
 * Schedules game over 0.5 s after a collision with an object tagged Player.
 */
using UnityEngine;

public class ObstacleTriggerd : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnCollisionEnter (Collision col)
	{
		if (col.gameObject.tag == "Player") {
			Invoke ("GameOver", 0.5f);
		}
	}
	void GameOver ()
	{
		GameManagerScript.Instance.GameOverFunc ();
	}
}
