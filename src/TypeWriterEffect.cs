using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Types a message into a Text one character at a time, a fixed delay apart.
/// </summary>
public class TypeWriterEffect : MonoBehaviour {

	const float Delay = 0.05f;
	string message = "";
	Text target;
	float elapsed;

	public void ShowText (string message, Text target)
	{
		this.message = message;
		this.target = target;
		target.text = "";
		elapsed = 0;
	}

	void Update () {
		if (target == null || target.text.Length >= message.Length) {
			return;
		}
		elapsed += Time.deltaTime;
		for (; elapsed >= Delay && target.text.Length < message.Length; elapsed -= Delay) {
			target.text += message [target.text.Length];
		}
	}
}
