/*
 * Wraps an inspector-wired Button, an optional Toggle and two extra display objects with public
 * methods suitable for UnityEvents. These methods switch interactability, forward clicks, show or
 * hide the extras, flip the toggle and tween this object's scale on focus and unfocus.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIButtonEX : MonoBehaviour
{
    public Button Btn;
    public Toggle Tgl = null;
    public GameObject ExDisp;
    public GameObject ExDisp2;

    public float FocusScale = 1f;
    public float UnfocusScale = 0.6f;
    public float FocuasScaleDuration = 0.3f;

    public void Awake()
    {
        if (Btn == null)
        {
            Btn = GetComponent<Button>();
        }
    }
    public void Interactable()
    {
        // Repeats the lookup from Awake so the call still works if Btn has not been resolved yet;
        // if no Button is found, the call does nothing.
        if (Btn == null)
        {
            Btn = GetComponent<Button>();
        }
        if (Btn == null)
        {
            return;
        }
        Btn.interactable = true; 
    }
    public void SetNotInteractable()
    {
        if (Btn == null)
        {
            Btn = GetComponent<Button>();
        }
        if (Btn == null)
        {
            return;
        }
        Btn.interactable = false; 
    }

    public void RunBtnClick()
    {
        // Forwards the click only when the button is active and interactable, the same guard the
        // other forwarders use.
        if (Btn != null && Btn.gameObject.activeInHierarchy && Btn.interactable && Btn.onClick != null)
        {
            Btn.onClick.Invoke();
        }
    }

    public void ShowExDisp()
    {
        if (ExDisp != null)
            ExDisp.SetActive(true);
    }

    public void HideExDisp()
    {
        if (ExDisp != null)
            ExDisp.SetActive(false);
    }

    public void ShowExDisp2()
    {
        if (ExDisp2 != null)
            ExDisp2.SetActive(true);
    }

    public void HideExDisp2()
    {
        if (ExDisp2 != null)
            ExDisp2.SetActive(false);
    }

    public void DoFocusScale()
    {

        // SetUpdate(true) runs the tween on unscaled time, so it still animates while
        // Time.timeScale is 0.
        transform.DOScale(FocusScale, FocuasScaleDuration)
            .SetUpdate(true);
    }

    public void DoUnfocusScale()
    {
        transform.DOScale(UnfocusScale, FocuasScaleDuration)
            .SetUpdate(true);
    }

    public void ToggleTgl()
    {
        // Flips isOn only while the toggle is active and interactable; assigning isOn raises the
        // toggle's onValueChanged event.
        if (Tgl != null && Tgl.gameObject.activeInHierarchy && Tgl.interactable)
        {
            if (Tgl.isOn)
            {
                Tgl.isOn = false;
            }
            else
            {
                Tgl.isOn = true;
            }
        }
    }
}
