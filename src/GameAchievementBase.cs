using UnityEngine;

/// <summary>
/// An achievement reached when the amount counted for one GameStatistic item meets its goal.
/// The amount is saved under "ACH_AMT_" plus the id and the reached flag under "ACH_" plus the id;
/// texts come from the keys "ach_name_" and "ach_desc_" plus the id.
/// </summary>
public class GameAchievementBase
{
    public string Id;
    public GameStatistic.EItem StatItem;
    public int Goal;

    public GameAchievementBase(string id, GameStatistic.EItem statItem, int goal)
    {
        Id = id;
        StatItem = statItem;
        Goal = goal;
    }

    public bool HasReached()
    {
        return GameSave.GetInt(GameDef.SAVE_ACH_PREFIX + Id, 0) > 0;
    }

    public void SetReached()
    {
        GameSave.SetInt(GameDef.SAVE_ACH_PREFIX + Id, 1);
    }

    public int GetAmount()
    {
        return GameSave.GetInt(GameDef.SAVE_ACH_AMT_PREFIX + Id, 0);
    }

    public void AddAmount(int addition)
    {
        GameSave.SetInt(GameDef.SAVE_ACH_AMT_PREFIX + Id, GetAmount() + addition);
    }

    public string GetAchLocalDispName()
    {
        return JsonLocalization.GetLanText("ach_name_" + Id);
    }

    public string GetAchLocalDesc()
    {
        return JsonLocalization.GetLanText("ach_desc_" + Id);
    }

    public string GetIconPath()
    {
        return "Sprites/UI/Icons/Achievements/" + Id;
    }

    /// <summary>
    /// An achievement not reached yet shows its icon greyed out.
    /// </summary>
    public Color GetIconColor()
    {
        return HasReached() ? Color.white : Color.gray;
    }
}
