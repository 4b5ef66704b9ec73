using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Reward choice between arcade levels: one gun, one skill and one ability drawn from the level's
/// reward conf. The player selects one, confirms, and the next level starts.
/// </summary>
public class UIPanelChooseItem : UIPanel
{
    public UIItemChooseTabCtrl TabCtrl;

    /// <summary>
    /// 0 shows the gun, 1 the skill, 2 the ability; a category with nothing to offer hides its
    /// item.
    /// </summary>
    public UIItem[] ItemHeads;

    public UI_PanelChooseItemGunSwitch PanelChooseItemGunSwitch;
    public UI_PanelChooseItemSkillSwitch PanelChooseItemSkillSwitch;

    protected UIItem _selected;

    /// <summary>
    /// Draws new items on every open.
    /// </summary>
    public override void OpenPanel()
    {
        base.OpenPanel();

        ArcadeLevelRewardConf conf = MonoSingleton<GamePlayCtrl>.Instance.WaveCategory
            .GetLevelRewardConf(MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.LevelNumber);
        ShowHead(ItemHeads[0], conf == null ? null : PickItem(conf.Guns));
        ShowHead(ItemHeads[1], conf == null ? null : PickItem(conf.Skills));
        ShowHead(ItemHeads[2], conf == null ? null : PickItem(conf.Abilities));

        _selected = null;
        TabCtrl.CleanDesc();
        TabCtrl.BtnConfirm.interactable = false;
    }

    protected void ShowHead(UIItem head, Item item)
    {
        // The item is set before the head turns on, since UIItem.Start draws it.
        if (item != null)
        {
            head.theItem = item;
            head.gameObject.SetActive(true);
            head.RefreshItem();
        }
        else
        {
            head.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Weighted draw among the rows whose item exists, is unlocked and enabled, and is not already
    /// equipped or in use; null when none is left.
    /// </summary>
    protected Item PickItem(ArcadeLevelRewardConf.ItemRewardConf[] rows)
    {
        List<Item> items = new List<Item>();
        List<int> weights = new List<int>();
        for (int i = 0; i < rows.Length; i++)
        {
            if (string.IsNullOrEmpty(rows[i].ItemClassName))
            {
                continue;
            }
            Item item = Assembly.GetExecutingAssembly().CreateInstance(rows[i].ItemClassName) as Item;
            if (item != null && CanOffer(item))
            {
                items.Add(item);
                weights.Add(rows[i].RandomWeight);
            }
        }
        if (items.Count == 0)
        {
            return null;
        }
        return items[RandomUtil.RandomIdxUseWeight(weights.ToArray())];
    }

    protected bool CanOffer(Item item)
    {
        UpgradeAbleItem upItem = item as UpgradeAbleItem;
        if (upItem != null && (!upItem.HasUnlocked() || !upItem.IsEnabled()))
        {
            return false;
        }

        GuardPlayer player = MonoSingleton<GamePlayCtrl>.Instance.Player;
        string typeName = item.GetType().Name;
        if (item is WeaponItem)
        {
            return !IsSameItem(player.GunPackage.Slot0Item, typeName) && !IsSameItem(player.GunPackage.Slot1Item, typeName);
        }
        if (item is SkillItem)
        {
            return !IsSameItem(player.SkillPackage.Slot0Item, typeName) && !IsSameItem(player.SkillPackage.Slot1Item, typeName);
        }
        if (item is AbilityItem)
        {
            Ability ability = ((AbilityItem)item).GetAbility();
            return ability == null || !ability.IsUsing();
        }
        return true;
    }

    protected bool IsSameItem(Item equipped, string typeName)
    {
        return equipped != null && equipped.GetType().Name == typeName;
    }

    /// <summary>
    /// The handler of an item head: shows its text and lets the confirm button through.
    /// </summary>
    public void SelectItem(UIItem item)
    {
        _selected = item;
        TabCtrl.OnHeadSelected(item);
        TabCtrl.BtnConfirm.interactable = true;
    }

    /// <summary>
    /// Uses the selected item, asking which slot it replaces when its slots are full; a cancel
    /// there returns to the choice.
    /// </summary>
    public void ConfirmSelected()
    {
        if (_selected == null)
        {
            return;
        }
        Item item = _selected.theItem;
        if (item is WeaponItem)
        {
            PanelChooseItemGunSwitch.UseOrSwitch((WeaponItem)item, GoNextLevel);
        }
        else if (item is SkillItem)
        {
            PanelChooseItemSkillSwitch.UseOrSwitch((SkillItem)item, GoNextLevel);
        }
        else
        {
            item.RunEffect();
            GoNextLevel();
        }
    }

    protected void GoNextLevel()
    {
        ClosePanel();
        MonoSingleton<UICanvas>.Instance.PanelGamePlay.RefreshWeaponAndSkillNextUpdate = true;
        MonoSingleton<UICanvas>.Instance.PanelGamePlay.RefreshHPOnDamage();
        MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.GoNextLevel();
    }
}
