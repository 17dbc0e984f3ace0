/*
 * Turns the front box's collider into a trigger when anything enters here.
 */
using UnityEngine;

public class BackBoxTriggered : MonoBehaviour
{
  public GameObject frontBox;

  private void Start()
  {
  }

  private void OnTriggerEnter(Collider col) => this.frontBox.GetComponent<BoxCollider>().isTrigger = true;
}
