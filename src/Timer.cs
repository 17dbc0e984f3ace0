/*
 * Counts a minutes-and-seconds timer down on its own Text and triggers game over once when it runs
 * out.
 */
using UnityEngine;
using UnityEngine.UI;
public class Timer : MonoBehaviour {

	public Text CounterText;
	public float seconds;
	public float minutes;
	public bool timeOver;
	bool Once;
	void Start () 
	{
		CounterText = GetComponent<Text>();
		Once = true;

	}

	// Update is called once per frame
	void Update () {

		if(!timeOver){ 
			seconds -= Time.deltaTime;
			if(seconds <= 0)
			{
				// For example, 1 minute with 0.01 s left becomes 0 minutes 59 s. The game ends
				// only after minutes drops below 0.
				minutes--;
				seconds = 59;
			}
			if(minutes < 0)
			{
				timeOver = true;
			}
		}
		else if(timeOver){
			minutes = 0;
			seconds = 0;
			// Once makes sure game over is called a single time, although this branch runs every
			// frame after the timer ends.
			if (Once) {
				GameManagerScript.Instance.GameOverFunc ();
				Once = false;
			}
			print("Game Over");
		}
		CounterText.text = minutes.ToString("00")+":"+seconds.ToString("00");
	}
}
