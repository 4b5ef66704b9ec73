/*
 * Each frame, this polls Rewired for any button pressed on the keyboard or on the first joystick.
 * On a press, it invokes the click handlers of the assigned button as if the button had been
 * clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using Rewired;

public class AnykeyOKItem : MonoBehaviour
{
    public Button ToClickBtn;

    private void Start()
    {
        if (ToClickBtn == null)
        {
            // Falls back to a Button on the same GameObject when none is assigned in the
            // inspector.
            ToClickBtn = GetComponent<Button>();
        }
    }
    private void Update()
    {
        bool anyButtonDown = false;
        // Only joystick 0 is checked, so presses on any other joystick are ignored.
        if (ReInput.controllers.Joysticks != null && ReInput.controllers.Joysticks.Count > 0
            && ReInput.controllers.Joysticks[0].GetAnyButtonDown())
        {
            anyButtonDown = true;
        }
        if (ReInput.controllers.Keyboard.GetAnyButtonDown())
            anyButtonDown = true;

        if (anyButtonDown)
        {
            DoAnyKeyDown();
        }
    }

    public void DoAnyKeyDown()
    {
        // The click fires only while the button is active in the hierarchy and interactable, so a
        // hidden or disabled button ignores the key.
        if (ToClickBtn != null && ToClickBtn.gameObject.activeInHierarchy && ToClickBtn.interactable && ToClickBtn.onClick != null)
        {
            ToClickBtn.onClick.Invoke();
        }
    }
}
