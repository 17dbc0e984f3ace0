/*
 * Fills a slider while the car drifts, optionally shows car damage as an image fill, and picks the
 * outcome when the player enters this trigger. Filling the slider sets once1, so arrival completes
 * the level; arriving earlier, or damage above 100, calls game over after 0.5 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class DestinationScript : MonoBehaviour
{
    public Slider slider;
    public float maxval;
    public bool once,once1;
    public Image damageImage;
    public bool damage;
    public static DestinationScript destinationScript;
    // Start is called before the first frame update
    void Start()
    {
        slider.value = 0;
        slider.maxValue = maxval;
        RCC_CarControllerV3.carDamage = 0;
        destinationScript = this;
    }

    // Update is called once per frame
    void Update()
    {
        if (RCC_CarControllerV3.driftAngle != 0)
        {
            // Adds 0.05 each frame, so with maxval 50 it takes 1000 drifting frames to fill.
            slider.value += 0.05f;
            if(slider.value >= slider.maxValue && !once1)
            {
                once1 = true;
            }
        }

        if(damage)
        {
            if (RCC_CarControllerV3.carDamage > 100f && !once)
            {
                Invoke("CallGameover", 0.5f);
                // Stops later frames from scheduling game over again.
                once = true;
            }
            else
            {
                // Rounds damage, then maps 0–100 onto 0–1; damage 37.6 gives 0.38.
                damageImage.fillAmount = Mathf.RoundToInt(RCC_CarControllerV3.carDamage) / 100f;
            }
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "Player")
        {
            if(once1)
            {
                Invoke("CallLevelComplete", 0.5f);
            }
            else
            {
                Invoke("CallGameover", 0.5f);
            }
        }
    }

    void CallLevelComplete()
    {
        GameManagerScript.Instance.LevelCompleteFunc();
    }

    void CallGameover()
    {
        GameManagerScript.Instance.GameOverFunc();
    }
}
