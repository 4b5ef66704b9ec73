/*
 * Switches the player's centre light to a larger radius and swaps which of two masks is shown.
 */
using UnityEngine;
using DynamicLight2D;

public class PlayerCenterLight : MonoBehaviour {

  public DynamicLight2D.DynamicLight TheLight;
  public GameObject MaskNormal;
  public GameObject MaskBigger;

  /// <summary>
  /// This only enlarges the light: it sets the radius to 1.3, hides the normal mask and shows the
  /// bigger one, and this class has no call that switches back.
  /// </summary>
  public void BiggerLight() {
    TheLight.LightRadius = 1.3f;
    MaskNormal.SetActive(false);
    MaskBigger.SetActive(true);
  }
}
