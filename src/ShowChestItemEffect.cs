/*
 * Shows the chest's item as an icon that floats up, then grants the item after a delay if the
 * player has room for it. OnEnable reads the item from the level controller, picks the gun or
 * skill backdrop and tint, tweens the icon upward and schedules RunEffectAndHideMe 1.6 seconds
 * later. That method reads the item again, then either grants it or asks the player to replace
 * something, and hides the object.
 */
using DG.Tweening;
using UnityEngine;

public class ShowChestItemEffect : MonoBehaviour
{
    public SpriteRenderer BGGun;
    public SpriteRenderer BGSkill;
    public SpriteRenderer Icon;
    public void OnEnable()
    {
        Item item = MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.NotCalculateThingCtrl.ItemInChest;
        if (item == null)
        {
            // With no item in the chest, the object stays shown without moving and no hide is
            // scheduled.
            return;
        }
        Icon.sprite = Resources.Load<Sprite>(item.GetIconPath());
        if (typeof(WeaponItem).IsAssignableFrom(item.GetType()))
        {
            BGGun.gameObject.SetActive(true);
            BGSkill.gameObject.SetActive(false);
            Icon.color = new Color(0.96f, 0.576f, 0.333f);
        }
        else
        {
            if (typeof(SkillItem).IsAssignableFrom(item.GetType()))
            {
                BGGun.gameObject.SetActive(false);
                BGSkill.gameObject.SetActive(true);
                Icon.color = new Color(0.321f, 0.78f, 0.96f);
            }
        }
        transform.DOLocalMoveY(transform.localPosition.y + 1, 0.7f);
        // The delay outlasts the 0.7-second rise, so the icon rests for about 0.9 seconds before
        // it is resolved and hidden.
        Invoke("RunEffectAndHideMe", 1.6f);
    }

    //消失的时候判断能不能获得
    public void RunEffectAndHideMe()
    {
        Item item = MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.NotCalculateThingCtrl.ItemInChest;
        if (item == null)
        {
            return;
        }
        if (typeof(WeaponItem).IsAssignableFrom(item.GetType()))
        {
            // A negative free-slot index means no gun slot is free, so the item is not granted and
            // a forced-replacement tip is shown instead.
            if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.GetFreeSlotIdx() < 0)
            {
                MonoSingleton<UICanvas>.Instance.ShowForceReplaceTip();
            }
            else
            {
                item.RunEffect();
                MonoSingleton<UICanvas>.Instance.PanelGamePlay.RefreshFireAndSwitch();
            }
        }
        else
        {
            if (typeof(SkillItem).IsAssignableFrom(item.GetType()))
            {
                if (MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.GetFreeSlotIdx() < 0)
                {
                    MonoSingleton<UICanvas>.Instance.ShowForceReplaceTip();
                }
                else
                {
                    item.RunEffect();
                    MonoSingleton<UICanvas>.Instance.PanelGamePlay.RefreshSkills();
                }
            }
        }
        gameObject.SetActive(false);
        // The flag is set whether or not the item was granted, so the weapon and skill panels
        // refresh on the next update in either case.
        MonoSingleton<UICanvas>.Instance.PanelGamePlay.RefreshWeaponAndSkillNextUpdate = true;
    }
}
