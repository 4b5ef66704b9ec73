/// <summary>
/// Provides fixed name, description and icon-path strings for one WeaponItem, and fetches
/// GamePlayCtrl.Instance.Player.GunPackage.LaserMachineGun each time GetGun runs; RunEffect does
/// only what the base does.
/// </summary>
public class WILaserMachineGun : WeaponItem
{
    public override string GetName()
    {
        return "wp_laser_machine_gun";
    }
    public override string GetDescribe()
    {
        return "itemdesc_wp_laser_machine_gun";
    }
    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Guns/laser_machine_gun";
    }

    public override Gun GetGun()
    {
        return GamePlayCtrl.Instance.Player.GunPackage.LaserMachineGun;
    }
    public override void RunEffect()
    {
        base.RunEffect();
    }
}
