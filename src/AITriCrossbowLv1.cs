/// <summary>
/// Exposes the player's TriCrossbowLv1 ability with fixed keys and an icon, under the
/// UP_TriCrossbow upgrade key. The maximum level is 1, no upgrade effect is defined, and the unlock
/// price comes from GetNoUpgradeUnlockPrice.
/// </summary>
public class AITriCrossbowLv1 : AbilityItem
{
    public override string GetName()
    {
        return "ai_tri_crossbow_lv1";
    }

    public override string GetDescribe()
    {
        return "itemdesc_ai_tri_crossbow_lv1";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Abilities/TriCrossbow";
    }

    public override Ability GetAbility()
    {
        return GamePlayCtrl.Instance.Player.AbilityPacakge.TriCrossbowLv1;
    }

    public override string GetUpLevelKey()
    {
        return "UP_TriCrossbow";
    }

    public override string GetUpgradeDesc()
    {
        return "up_ai_tri_crossbow";
    }

    public override int GetMaxLevel()
    {
        return 1;
    }

    public override int GetUnlockPrice()
    {
        return GetNoUpgradeUnlockPrice();
    }
}
