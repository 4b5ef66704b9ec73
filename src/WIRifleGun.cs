/// <summary>
/// Returns fixed name, description and icon-path strings for one WeaponItem, and reads
/// GamePlayCtrl.Instance.Player.GunPackage.Rifle each time GetGun is called; RunEffect only runs
/// the base effect.
/// </summary>
public class WIRifleGun : WeaponItem
{
    public override string GetName()
    {
        return "wp_rifle_gun";
    }
    public override string GetDescribe()
    {
        return "itemdesc_wp_rifle_gun";
    }
    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Guns/rifle_gun";
    }

    public override Gun GetGun()
    {
        return GamePlayCtrl.Instance.Player.GunPackage.Rifle;
    }
    public override void RunEffect()
    {
        base.RunEffect();
    }
}
