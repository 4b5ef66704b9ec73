/// <summary>
/// Gives one WeaponItem fixed name, description and icon-path strings, and reads
/// GamePlayCtrl.Instance.Player.GunPackage.ShotGun afresh per GetGun call; RunEffect does nothing
/// beyond the base.
/// </summary>
public class WIShotGun : WeaponItem
{
    public override string GetName()
    {
        return "wp_shot_gun";
    }
    public override string GetDescribe()
    {
        return "itemdesc_wp_shot_gun";
    }
    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Guns/shot_gun";
    }

    public override Gun GetGun()
    {
        return GamePlayCtrl.Instance.Player.GunPackage.ShotGun;
    }
    public override void RunEffect()
    {
        base.RunEffect();
    }
}
