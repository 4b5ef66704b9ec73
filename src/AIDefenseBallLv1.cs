/// <summary>
/// Exposes the player's DefenseBallLv1 ability with fixed keys and an icon, under the
/// UP_DefenseBall upgrade key. RunUpgradedEffect adds (GetUpLevel() - 1) * 0.05 to the RT.Speed of
/// all three defense ball tiers alike, so an up level of 5 adds 0.2 to each. Upgrade prices run
/// from 100 to 600.
/// </summary>
public class AIDefenseBallLv1 : AbilityItem
{
    public override string GetName()
    {
        return "ai_defense_ball_lv1";
    }

    public override string GetDescribe()
    {
        return "itemdesc_ai_defense_ball_lv1";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Abilities/DefenseBall";
    }

    public override Ability GetAbility()
    {
        return GamePlayCtrl.Instance.Player.AbilityPacakge.DefenseBallLv1;
    }

    public override string GetUpLevelKey()
    {
        return "UP_DefenseBall";
    }

    public override string GetUpgradeDesc()
    {
        return "up_ai_defense_ball";
    }

    public override void RunUpgradedEffect()
    {
        GamePlayCtrl.Instance.Player.AbilityPacakge.DefenseBallLv1.RT.Speed += (GetUpLevel() - 1)*0.05f;
        GamePlayCtrl.Instance.Player.AbilityPacakge.DefenseBallLv2.RT.Speed += (GetUpLevel() - 1)*0.05f;
        GamePlayCtrl.Instance.Player.AbilityPacakge.DefenseBallLv3.RT.Speed += (GetUpLevel() - 1)*0.05f;
    }

    public override int GetUpgradeStartPrice()
    {
        return 100;
    }
    public override int GetUpgradeEndPrice()
    {
        return 600;
    }
}
