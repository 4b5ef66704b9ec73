/*
 * Positive card that wraps one ability item from the endless mode's ability pool. Its name,
 * description and icon come from that ability, and each is an empty string until an ability is
 * held. GetAbility draws an ability through Reroll on first use. RunEffect only runs an ability
 * the card already holds, so it does nothing unless GetAbility or SetAbility has run first.
 * IsUsable and ShouldPutIn both ask the pool for one item and treat a null reply as nothing to
 * offer.
 */
using System;

public class CIAbility : CardItem
{
    private AbilityItem _resultAI;
    public override ECategory GetCategory()
    {
        return ECategory.Positive;
    }

    public override String GetName()
    {
        if (_resultAI == null)
        {
            return "";
        }

        return _resultAI.GetName();
    }

    public override String GetDescribe()
    {
        if (_resultAI == null)
        {
            return "";
        }

        return _resultAI.GetDescribe();
    }

    public override String GetLocalizedDescribe()
    {
        if (_resultAI == null)
        {
            return "";
        }

        // Joins a bracketed localized tag, the ability's localized name, a colon, and the
        // localized text looked up by the ability's describe key.
        return "[" + JsonLocalization.GetLanText("panel_ability") + "]" + _resultAI.GetLocalizedName() + ":" +
               JsonLocalization.GetLanText(_resultAI.GetDescribe());
    }

    public override String GetIconPath()
    {
        if (_resultAI == null)
        {
            return "";
        }

        return _resultAI.GetIconPath();
    }

    public void SetAbility(AbilityItem ai)
    {
        _resultAI = ai;
    }
    
    public override void Reroll() {
        // A null array leaves the card holding no ability, so the text getters keep returning
        // empty strings and RunEffect does nothing.
        Item[] items = GamePlayCtrl.Instance.EndlessLevelMode.GetAbilityCategoryItems(1);
        SetAbility(items != null ? (AbilityItem)items[0] : null);
    }

    public AbilityItem GetAbility()
    {
        if (_resultAI == null)
        {
            Reroll();
        }
        return _resultAI;
    }

    private bool _usable = true;

    /// <summary>
    /// _usable only ever changes from true to false, so once the pool has returned null this card
    /// stays unusable even if items become available later.
    /// </summary>
    public override bool IsUsable()
    {
        if (GamePlayCtrl.Instance.EndlessLevelMode.GetAbilityCategoryItems(1) == null)
        {
            _usable = false;
        }
        return _usable;
    }
    
    public override bool ShouldPutIn()
    {
        if (GamePlayCtrl.Instance.EndlessLevelMode.GetAbilityCategoryItems(1) == null)
        {
            return false;
        }

        return true;
    }

    public override void RunEffect()
    {
        if (_resultAI != null)
        {
            _resultAI.RunEffect();
        }
    }
}
