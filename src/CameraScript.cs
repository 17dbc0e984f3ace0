/*
 * Orbits the view by mouse drag. While the left button is held, mouse motion adds to two
 * velocities, which turn yaw and pitch each frame and then decay, so the view coasts after
 * release. Pitch is clamped between yMinLimit and yMaxLimit.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{
  public Transform target;
  public float distance = 2f;
  public float xSpeed = 20f;
  public float ySpeed = 20f;
  public float yMinLimit = -90f;
  public float yMaxLimit = 90f;
  public float distanceMin = 10f;
  public float distanceMax = 10f;
  public float smoothTime = 2f;
  private float rotationYAxis;
  private float rotationXAxis;
  private float velocityX;
  private float velocityY;

  private void Start()
  {
    Vector3 eulerAngles = this.transform.eulerAngles;
    this.rotationYAxis = eulerAngles.y;
    this.rotationXAxis = eulerAngles.x;
    if (!this.GetComponent<Rigidbody>())
      return;
    this.GetComponent<Rigidbody>().freezeRotation = true;
  }

  private void LateUpdate()
  {
    if (!this.target)
      return;
    if (Input.GetMouseButton(0))
    {
      // Horizontal speed also scales with distance; 0.02 damps the raw axis values.
      this.velocityX += this.xSpeed * Input.GetAxis("Mouse X") * this.distance * 0.02f;
      this.velocityY += this.ySpeed * Input.GetAxis("Mouse Y") * 0.02f;
    }
    this.rotationYAxis += this.velocityX;
    this.rotationXAxis -= this.velocityY;
    this.rotationXAxis = ClampAngle(this.rotationXAxis, this.yMinLimit, this.yMaxLimit);
    this.transform.rotation = Quaternion.Euler(this.rotationXAxis, this.rotationYAxis, 0.0f);
    // Lerp factor deltaTime*smoothTime: at 60 fps and smoothTime 2, each frame keeps about 97% of
    // the velocity.
    this.velocityX = Mathf.Lerp(this.velocityX, 0.0f, Time.deltaTime * this.smoothTime);
    this.velocityY = Mathf.Lerp(this.velocityY, 0.0f, Time.deltaTime * this.smoothTime);
  }

  public static float ClampAngle(float angle, float min, float max)
  {
    // One wrap only: -370 becomes -10 before clamping.
    if (angle < -360f)
      angle += 360f;
    if (angle > 360f)
      angle -= 360f;
    return Mathf.Clamp(angle, min, max);
  }
}
