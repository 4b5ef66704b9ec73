/// <summary>
/// Exposes the player's MaxHPLv1 ability with fixed keys and an icon, under the UP_MaxHP upgrade
/// key. The maximum level is 1, and no upgrade effect or prices are overridden here.
/// </summary>
public class AIMaxHPLv1 : AbilityItem
{
    public override string GetName()
    {
        return "ai_maxhp_lv1";
    }

    public override string GetDescribe()
    {
        return "itemdesc_ai_maxhp_lv1";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Abilities/MaxHP";
    }

    public override Ability GetAbility()
    {
        return GamePlayCtrl.Instance.Player.AbilityPacakge.MaxHPLv1;
    }

    public override string GetUpLevelKey()
    {
        return "UP_MaxHP";
    }

    public override string GetUpgradeDesc()
    {
        return "up_ai_maxhp";
    }

    public override int GetMaxLevel()
    {
        return 1;
    }
}
