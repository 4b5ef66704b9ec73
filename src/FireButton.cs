/*
 * Shows the current weapon's icon and its upgrade level on a button, reading the player's gun
 * package through the GamePlayCtrl singleton each time RefreshButton is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class FireButton : MonoBehaviour
{
    public Image ImgIcon;
    public Text TxtUpgradeLv;

    public void RefreshButton()
    {
        WeaponItem weaponItem = MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.GetCurrentWeaponItem();

        if (weaponItem != null)
        {
            ImgIcon.sprite = Resources.Load<Sprite>(weaponItem.GetIconPath());
        }


        // A level of 3 shows "+3"; level 0, no gun or no weapon clears the text.
        if (weaponItem != null && weaponItem.GetGun() != null && weaponItem.GetGun().UpgradeLevel > 0)
        {
            TxtUpgradeLv.text = "+" + weaponItem.GetGun().UpgradeLevel;
        }
        else
        {
            Debug.Log("TxtUpgradeLv " + TxtUpgradeLv);
            if (TxtUpgradeLv == null)
            {
                Debug.Log("What the fuck!!! ");
            }
            TxtUpgradeLv.text = "";
        }


    }
}
