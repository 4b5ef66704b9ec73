using UnityEngine;

/// <summary>
/// Shows the player's equipped guns and skills on the endless level-complete panel; an empty slot
/// hides its item.
/// </summary>
public class UIEndlessBackpack : MonoBehaviour
{
    public UIItem[] GunItems;
    public UIItem[] SkillItems;

    public void RefreshBackpack()
    {
        GuardPlayer player = MonoSingleton<GamePlayCtrl>.Instance.Player;
        ShowSlot(GunItems[0], player.GunPackage.Slot0Item);
        ShowSlot(GunItems[1], player.GunPackage.Slot1Item);
        ShowSlot(SkillItems[0], player.SkillPackage.Slot0Item);
        ShowSlot(SkillItems[1], player.SkillPackage.Slot1Item);
    }

    protected void ShowSlot(UIItem ui, Item item)
    {
        // The item is set before the row turns on, since UIItem.Start draws it.
        if (item != null)
        {
            ui.theItem = item;
            ui.gameObject.SetActive(true);
            ui.RefreshItem();
        }
        else
        {
            ui.gameObject.SetActive(false);
        }
    }
}
