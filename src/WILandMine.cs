/// <summary>
/// Gives one WeaponItem its fixed name, description and icon-path strings, and reads
/// GamePlayCtrl.Instance.Player.GunPackage.MineBombGun afresh on each GetGun call; RunEffect adds
/// nothing to the base.
/// </summary>
public class WILandMine : WeaponItem
{
    public override string GetName()
    {
        return "wp_land_mine";
    }
    public override string GetDescribe()
    {
        return "itemdesc_wp_land_mine";
    }
    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Guns/land_mine";
    }

    public override Gun GetGun()
    {
        return GamePlayCtrl.Instance.Player.GunPackage.MineBombGun;
    }
    public override void RunEffect()
    {
        base.RunEffect();
    }
}
