/*
 * Controls the width of the player's light cone. Each enum value is a width in degrees that is
 * written straight into RangeAngle, and exactly one of the four matching mask objects is shown.
 * UseAngle can change the shown width without changing the stored Angle. ResumeAngle then eases
 * RangeAngle back to the stored Angle, one step each frame from Update. SetBlind hides every mask
 * and disables the light.
 */
using UnityEngine;
using DynamicLight2D;

  public class PlayerLightSector : MonoBehaviour {
    /// <summary>
    /// The numeric values are the cone widths in degrees, and UseAngle casts them to int to set
    /// RangeAngle.
    /// </summary>
    public enum EAngle {
    Angle30 = 30,
	  Angle60 = 60,
	  Angle75 = 75,
	  Angle90 = 90
  }

  public DynamicLight2D.DynamicLight TheLight;
    public DynamicLight2D.DynamicLight TheBackLight;
    public EAngle Angle = EAngle.Angle60;
  public Transform ShootAtPoint;
  public Transform BackShootAtPoint;

  public GameObject Angle30Mask;
  public GameObject Angle60Mask;
  public GameObject Angle75Mask;
  public GameObject Angle90Mask;

  /// <summary>
  /// This stays true while Update is still stepping RangeAngle back toward Angle.
  /// </summary>
  private bool _isRunningResume = false;
  /// <summary>
  /// The size of each resume step, in degrees per frame.
  /// </summary>
  private float _resumeLightSpeed = 1.0f;

  /// <summary>
  /// Awake replaces any TheLight assigned in the inspector with the DynamicLight on this same
  /// object.
  /// </summary>
  private void Awake() {
    TheLight = GetComponent<DynamicLight2D.DynamicLight>();
  } 

  public void SetBlind() {
	Angle30Mask.SetActive(false);
	Angle60Mask.SetActive(false);
	Angle75Mask.SetActive(false);
	Angle90Mask.SetActive(false);
	TheLight.enabled = false;
  }

  /// <summary>
  /// With realChange false, the cone and mask change but Angle keeps its old value, so a later
  /// ResumeAngle eases back to it.
  /// </summary>
  public void UseAngle(EAngle angle, bool realChange = true) {

    if (realChange) {
      Angle = angle;
    }
    TheLight.RangeAngle = (int)angle;

    if (angle == EAngle.Angle30) {
      Angle30Mask.SetActive(true);
      Angle60Mask.SetActive(false);
      Angle75Mask.SetActive(false);
      Angle90Mask.SetActive(false);
    }
    if (angle == EAngle.Angle60) {
      Angle30Mask.SetActive(false);
      Angle60Mask.SetActive(true);
      Angle75Mask.SetActive(false);
      Angle90Mask.SetActive(false);
    }
    if (angle == EAngle.Angle75) {
      Angle30Mask.SetActive(false);
      Angle60Mask.SetActive(false);
      Angle75Mask.SetActive(true);
      Angle90Mask.SetActive(false);
    }
    if (angle == EAngle.Angle90) {
      Angle30Mask.SetActive(false);
      Angle60Mask.SetActive(false);
      Angle75Mask.SetActive(false);
      Angle90Mask.SetActive(true);
    }
  }
  /// <summary>
  /// Resuming only starts here; the stepping itself happens in CheckAndRunResume once per frame,
  /// using speed in degrees per frame.
  /// </summary>
  public void ResumeAngle(float speed = 1) {
    _resumeLightSpeed = speed;
    _isRunningResume = true;
  }
  protected void CheckAndRunResume() {
    if (_isRunningResume) {
      // Steps toward Angle until within one step, then snaps. From 90 to 60 at speed 1 this
      // takes about 30 frames.
      if (TheLight.RangeAngle - (int)Angle > _resumeLightSpeed) {
        TheLight.RangeAngle -= _resumeLightSpeed;
      } else if (TheLight.RangeAngle - (int)Angle < -_resumeLightSpeed) {
        TheLight.RangeAngle += _resumeLightSpeed;
      } else {
        // Snapping removes any fractional remainder left by the step size, and it ends the resume.
        TheLight.RangeAngle = (int)Angle;
        _isRunningResume = false;
      }
    }
  }

  protected void Update() {
    CheckAndRunResume();
  }
}
