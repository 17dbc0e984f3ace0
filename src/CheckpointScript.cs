/*
 * Counts down a shared on-screen checkpoint number when the player passes while drifting,
 * completes the level at zero, and then hands over to the next checkpoint.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckpointScript : MonoBehaviour
{
  private bool once;
  public Text checkboxCount;
  private int chkCount;
  public GameObject nextCheckpoint;

  /// <summary>
  /// Start runs on first activation, so a later checkpoint reads the already reduced count.
  /// </summary>
  private void Start() => this.chkCount = int.Parse(this.checkboxCount.text);

  private void OnTriggerEnter(Collider col)
  {
    if (col.gameObject.tag == "Player" && RCC_CarControllerV3.driftAngle != 0f)
    {
      --this.chkCount;
      this.checkboxCount.text = this.chkCount.ToString();
      if (this.chkCount == 0)
        this.Invoke("CallLevelComplete", 0.5f);
      this.Invoke("OffCheckpoint", 2f);
    }
  }

  private void OffCheckpoint()
  {
    this.gameObject.SetActive(false);
    this.nextCheckpoint.SetActive(true);
  }

  private void CallLevelComplete() => GameManagerScript.Instance.LevelCompleteFunc();
}
