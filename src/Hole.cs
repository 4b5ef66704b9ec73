/*
 * Inverts Mask's raycast test: points inside its rect are rejected so clicks pass through the
 * hole, while points outside are accepted.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 用於遮罩的文字Hole (For Mask)
/// </summary>
public class Hole : Mask
{
    public override bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        if (!isActiveAndEnabled)
            return true;

        return !RectTransformUtility.RectangleContainsScreenPoint(rectTransform, sp, eventCamera);
    }
}
