/*
 * Represents one option row. Showing or hiding its focus highlight also turns its hotkey handling
 * on or off, and Confirm forwards to the row's first usable button and flips its toggle.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIOptionAreaCtrl : MonoBehaviour
{
    public Color ImgColor;

    public Image FocusImage;
    public UIHotKeyDealer HotKeyDealer;

    public Button Btn;
    public Button SecondBtn;
    public Toggle Tgl;

    public void Awake()
    {
    }

    public void HideImage()
    {
        // Keeps the RGB channels of ImgColor and zeroes only the alpha, so ShowImage restores
        // exactly the same color.
        FocusImage.color = new Color(ImgColor.r, ImgColor.g, ImgColor.b, 0f);
        if (HotKeyDealer != null)
            HotKeyDealer.IsHotKeyUsable = false;
    }

    public void ShowImage()
    {
        FocusImage.color = ImgColor;
        if (HotKeyDealer != null)
            HotKeyDealer.IsHotKeyUsable = true;
    }

    public void Confirm()
    {
        // SecondBtn is clicked only when Btn is missing, inactive or not interactable.
        if (Btn != null && Btn.gameObject.activeInHierarchy && Btn.interactable && Btn.onClick != null)
        {
            Debug.Log("Invoke Btn Click");
            Btn.onClick.Invoke();
        }
        else if (SecondBtn != null && SecondBtn.gameObject.activeInHierarchy && SecondBtn.interactable && SecondBtn.onClick != null)
        {
            Debug.Log("Invoke SecondBtn Click");
            SecondBtn.onClick.Invoke();
        }

        // Runs regardless of the button branch above, so a row with both a button and a toggle
        // does both on a single Confirm.
        if (Tgl != null && Tgl.gameObject.activeInHierarchy && Tgl.interactable)
        {
            Tgl.isOn = !Tgl.isOn;
        }
    }
}
