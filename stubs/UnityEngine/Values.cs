// Stand-in for the Unity engine's value types and static services: vectors, Mathf, Time, Input,
// PlayerPrefs (in memory for the run), audio, quality settings and Application.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
  public struct Vector2
  {
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
  }

  public struct Vector3
  {
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 up => new Vector3(0, 1, 0);
    public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);
  }

  // Holds the Euler angles it was made from.
  public struct Quaternion
  {
    public Vector3 eulerAngles { get; private set; }
    public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
  }

  public static class Mathf
  {
    public static float Clamp(float value, float min, float max) => Math.Min(Math.Max(value, min), max);
    public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0f, 1f);
    public static int RoundToInt(float f) => (int) Math.Round(f);
  }

  public enum KeyCode { Escape }

  public static class Time
  {
    public static float deltaTime { get; internal set; }
    public static float timeScale { get; set; } = 1f;
  }

  // The host sets the state that the following frames read; a key press lasts one frame.
  public static class Input
  {
    public static bool mouseButton0;
    public static float mouseX, mouseY;
    public static KeyCode? keyDown;
    public static bool GetMouseButton(int button) => button == 0 && mouseButton0;
    public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouseX : axisName == "Mouse Y" ? mouseY : 0f;
    public static bool GetKeyDown(KeyCode key) => keyDown == key;
  }

  public static class PlayerPrefs
  {
    private static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
    private static T Get<T>(string key, T defaultValue) => prefs.TryGetValue(key, out object value) && value is T t ? t : defaultValue;
    public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
    public static float GetFloat(string key, float defaultValue = 0f) => Get(key, defaultValue);
    public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
    public static void SetInt(string key, int value) => prefs[key] = value;
    public static void SetFloat(string key, float value) => prefs[key] = value;
    public static void SetString(string key, string value) => prefs[key] = value;
    public static void DeleteAll() => prefs.Clear();
  }

  public static class AudioListener
  {
    public static float volume = 1f;
  }

  public static class QualitySettings
  {
    private static int level;
    public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = index;
    public static int GetQualityLevel() => level;
  }

  public static class Application
  {
    public static bool quitRequested;

    public static void Quit()
    {
      quitRequested = true;
      Console.WriteLine("Application.Quit: the game would close now");
    }

    public static void OpenURL(string url) => Console.WriteLine("Application.OpenURL: would open " + url);
  }

  public class AudioSource : Behaviour
  {
    public float volume = 1f;
  }

  public class Sprite : Object { }
  public class Collider : Component { }
  public class BoxCollider : Collider { public bool isTrigger; }
  public class Rigidbody : Component { public bool freezeRotation; }

  public class Collision
  {
    public Collision(GameObject gameObject) => this.gameObject = gameObject;
    public GameObject gameObject { get; }
  }
}
