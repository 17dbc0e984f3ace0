// Stand-in for the Unity engine's player loop, not part of Unity's API: the host (the example or
// a test) builds a scene's objects, fills their public fields and runs frames with Engine.Frame.
// Awake, Start, Update, Invoke, LateUpdate and scene loads happen in the order Unity runs them.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
  public static class Engine
  {
    internal static readonly List<GameObject> objects = new List<GameObject>();
    internal static readonly List<(float due, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();
    internal static float scaledTime;
    internal static string sceneToLoad;
    internal static AsyncOperation asyncLoad;

    private static List<MonoBehaviour> Behaviours() => objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

    /// <summary>Runs one frame of dt real seconds.</summary>
    public static void Frame(float dt)
    {
      Time.deltaTime = dt * Time.timeScale;
      scaledTime += Time.deltaTime;
      foreach (GameObject o in objects.ToList())
        if (o.activeInHierarchy)
          o.Wake();
      foreach (MonoBehaviour b in Behaviours())
        if (b.live && !b.started)
        {
          b.started = true;
          b.Call("Start");
        }
      foreach (MonoBehaviour b in Behaviours())
        if (b.live && b.started)
          b.Call("Update");
      while (invokes.Any(i => i.due <= scaledTime))
      {
        var due = invokes.Where(i => i.due <= scaledTime).OrderBy(i => i.due).First();
        invokes.Remove(due);
        if (due.target)
          due.target.Call(due.method);
      }
      foreach (MonoBehaviour b in Behaviours())
        if (b.live && b.started)
          b.Call("LateUpdate");
      Input.keyDown = null;
      // A load that is allowed to activate does so on the frame it finishes, as a small scene would.
      if (asyncLoad != null)
        asyncLoad.progress = System.Math.Min(0.9f, asyncLoad.progress + 0.1f);
      if (asyncLoad != null && asyncLoad.progress >= 0.9f && asyncLoad.allowSceneActivation)
        sceneToLoad = asyncLoad.sceneName;
      if (sceneToLoad != null)
        Load();
    }

    // Destroys every object of the old scene and lets the host build the new one.
    private static void Load()
    {
      string name = sceneToLoad;
      sceneToLoad = null;
      asyncLoad = null;
      foreach (GameObject o in objects.ToList())
        Object.Destroy(o);
      invokes.Clear();
      SceneManager.activeScene = name;
      SceneManager.sceneLoaded?.Invoke(name);
    }

    /// <summary>Empties the scene and the engine's state, for a fresh start.</summary>
    public static void Reset()
    {
      foreach (GameObject o in objects.ToList())
        Object.Destroy(o);
      invokes.Clear();
      scaledTime = 0;
      sceneToLoad = null;
      asyncLoad = null;
      SceneManager.activeScene = "";
      SceneManager.sceneLoaded = null;
      Time.timeScale = 1f;
      PlayerPrefs.DeleteAll();
      AudioListener.volume = 1f;
      Application.quitRequested = false;
      Input.mouseButton0 = false;
      Input.mouseX = Input.mouseY = 0;
    }
  }

  public class AsyncOperation
  {
    internal string sceneName;
    public float progress { get; internal set; }
    public bool allowSceneActivation { get; set; } = true;
  }
}

namespace UnityEngine.SceneManagement
{
  public struct Scene
  {
    public string name { get; internal set; }
  }

  public static class SceneManager
  {
    internal static string activeScene = "";

    /// <summary>Stand-in only: called with the scene's name once it is loaded, for the host to build it.</summary>
    public static System.Action<string> sceneLoaded;

    public static Scene GetActiveScene() => new Scene { name = activeScene };

    public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;

    public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.asyncLoad = new AsyncOperation { sceneName = sceneName };
  }
}

// Named by a using in GameManagerScript; nothing in them is used. A namespace reaches another
// assembly only through a type in it, so each holds an empty internal one.
namespace UnityEngine.SocialPlatforms { internal static class Empty { } }
namespace UnityStandardAssets.Vehicles.Car { internal static class Empty { } }
