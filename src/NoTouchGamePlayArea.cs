using UnityEngine;

/// <summary>
/// Marks the HUD area where touches do not control play; UIPanelGamePlay hides it while the touch
/// buttons are shown.
/// </summary>
public class NoTouchGamePlayArea : MonoBehaviour
{
}
