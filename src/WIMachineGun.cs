/// <summary>
/// Supplies fixed name, description and icon-path strings for one WeaponItem, and reads
/// GamePlayCtrl.Instance.Player.GunPackage.MachineGun anew whenever GetGun is called; RunEffect
/// only calls the base.
/// </summary>
public class WIMachineGun : WeaponItem
{
    public override string GetName()
    {
        return "wp_machine_gun";
    }
    public override string GetDescribe()
    {
        return "itemdesc_wp_machine_gun";
    }
    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Guns/machine_gun";
    }

    public override Gun GetGun()
    {
        return GamePlayCtrl.Instance.Player.GunPackage.MachineGun;
    }
    public override void RunEffect()
    {
        base.RunEffect();
    }
}
