/*
 * Hides the gauges whose flags are off. With damage on, the red fill follows car damage, and the
 * game ends two seconds after damage passes 100.
 */
using UnityEngine;
using UnityEngine.UI;

public class DamageNTimer : MonoBehaviour
{
  public bool damageOn;
  public bool timerOn;
  public GameObject timerImage;
  public GameObject damageImageGreen;
  public GameObject damageImageRed;
  private bool once;

  private void Start()
  {
    if (!this.damageOn)
    {
      this.damageImageGreen.SetActive(false);
      this.damageImageRed.SetActive(false);
    }
    if (this.timerOn)
      return;
    this.timerImage.SetActive(false);
  }

  private void Update()
  {
    if (!this.damageOn)
      return;
    // once stops the game-over call from being scheduled every frame.
    if (RCC_CarControllerV3.carDamage > 100f && !this.once)
    {
      this.Invoke("CallGameover", 2f);
      this.once = true;
    }
    else
      this.damageImageRed.GetComponent<Image>().fillAmount = Mathf.RoundToInt(RCC_CarControllerV3.carDamage) / 100f;
  }

  private void CallGameover() => GameManagerScript.Instance.GameOverFunc();
}
