using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the main scene in the background and holds activation until 15 seconds have passed.
/// </summary>
public class MoveToMainMenu : MonoBehaviour {
	bool waitOver;
	public  string MainScene;
	AsyncOperation asyncLoad;

	// Use this for initialization
	void Start () {
		waitOver = false;
		LoadYourAsyncScene();
		Invoke ("MainMenuScene",15.0f);
	}
	void MainMenuScene()
	{
		waitOver = true;
	}

	void LoadYourAsyncScene()
	{
		asyncLoad = SceneManager.LoadSceneAsync (MainScene);
		asyncLoad.allowSceneActivation = false;
	}

	void Update()
	{
		if (asyncLoad.progress >0.85f) {
			// Activation is held back once loading nears completion.
			asyncLoad.allowSceneActivation = false;
		}
		if (waitOver) {
			// Set after the hold line, so once waitOver is true activation is allowed on every frame.
			asyncLoad.allowSceneActivation = true;
		}
	}

}
