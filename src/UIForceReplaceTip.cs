using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Used when a chest item finds its slots full: the item replaces the gun in use, or the first
/// skill, and a tip naming it shows for StayDuration game seconds.
/// </summary>
public class UIForceReplaceTip : UITimedTip
{
    public Image Icon;

    public float StayDuration = 2.5f;

    public void ShowAndDoReplace()
    {
        Item item = MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.NotCalculateThingCtrl.ItemInChest;
        GuardPlayer player = MonoSingleton<GamePlayCtrl>.Instance.Player;
        // Taking the old item off frees its slot, so the item's own effect equips it there.
        if (item is WeaponItem)
        {
            player.GunPackage.TakeOffGun(player.GunPackage.GetUseSlot());
        }
        else if (item is SkillItem)
        {
            player.SkillPackage.TakeOffSkill(0);
        }
        item.RunEffect();

        Icon.sprite = Resources.Load<Sprite>(item.GetIconPath());
        Show(JsonLocalization.GetLanText("tip_force_replace", item.GetLocalizedName()), StayDuration);
    }
}
