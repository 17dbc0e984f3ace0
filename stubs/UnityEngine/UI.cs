// Stand-in for Unity's UI components (UnityEngine.UI): each holds the state the scripts set and read.
namespace UnityEngine.UI
{
  public class Text : Behaviour
  {
    public string text = "";
  }

  public class Image : Behaviour
  {
    private float fill = 1f;
    public float fillAmount { get => fill; set => fill = Mathf.Clamp(value, 0f, 1f); }
    public Sprite sprite;
  }

  public class Slider : Behaviour
  {
    private float current, max = 1f;
    public float value { get => current; set => current = Mathf.Clamp(value, 0f, max); }
    public float maxValue { get => max; set { max = value; this.value = current; } }
  }

  public class Button : Behaviour
  {
    public Image image => GetComponent<Image>();
  }

  public class Toggle : Behaviour
  {
    public bool isOn;
  }
}
