/// <summary>
/// Supplies fixed name, description and icon-path strings for one WeaponItem, and reads
/// GamePlayCtrl.Instance.Player.GunPackage.SuperHeavyMachinegun anew on each GetGun call, so it
/// follows whatever the package holds then; RunEffect only runs the base.
/// </summary>
public class WISuperHeavyMachinegun : WeaponItem
{
    public override string GetName()
    {
        return "wp_super_heavy_machinegun";
    }
    public override string GetDescribe()
    {
        return "itemdesc_wp_super_heavy_machinegun";
    }
    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Guns/super_heavy_machinegun";
    }

    public override Gun GetGun()
    {
        return GamePlayCtrl.Instance.Player.GunPackage.SuperHeavyMachinegun;
    }
    public override void RunEffect()
    {
        base.RunEffect();
    }
}
