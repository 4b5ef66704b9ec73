/// <summary>
/// Exposes the player's MachinegunCmpntLv1 ability with fixed keys and an icon, under the
/// UP_MachinegunCmpnt upgrade key. Its maximum level is 1, it defines no upgrade effect, and its
/// unlock price comes from GetNoUpgradeUnlockPrice.
/// </summary>
public class AIMachinegunCmpntLv1 : AbilityItem
{
    public override string GetName()
    {
        return "ai_machinegun_cmpnt_lv1";
    }

    public override string GetDescribe()
    {
        return "itemdesc_ai_machinegun_cmpnt_lv1";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Abilities/MachinegunCmpnt";
    }

    public override Ability GetAbility()
    {
        return GamePlayCtrl.Instance.Player.AbilityPacakge.MachinegunCmpntLv1;
    }

    public override string GetUpLevelKey()
    {
        return "UP_MachinegunCmpnt";
    }

    public override string GetUpgradeDesc()
    {
        return "up_ai_machinegun_cmpnt";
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
