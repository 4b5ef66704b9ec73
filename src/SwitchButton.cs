using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The gun switch button; it shows the weapon a switch would change to.
/// </summary>
public class SwitchButton : MonoBehaviour
{
    public Button Btn;
    public Image ImgIcon;

    public void EnableButton()
    {
        Btn.interactable = true;
    }

    public void DisableButton()
    {
        Btn.interactable = false;
    }

    /// <summary>
    /// With no second weapon the icon is hidden, as there is nothing to switch to.
    /// </summary>
    public void RefreshButton()
    {
        WeaponItem weaponItem = MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.GetCanSwitchWeaponItem();

        ImgIcon.gameObject.SetActive(weaponItem != null);
        if (weaponItem != null)
        {
            ImgIcon.sprite = Resources.Load<Sprite>(weaponItem.GetIconPath());
        }
    }
}
