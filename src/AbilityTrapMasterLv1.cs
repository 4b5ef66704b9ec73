/*
 * Using it sets RotateGun as TrapGun's bullet-shot handler and starts firing, so each shot turns
 * the gun by a random z angle. Discarding the ability stops the fire.
 */
using UnityEngine;

public class AbilityTrapMasterLv1 : Ability
{
    public Gun TrapGun;

    public float FrozeTime = 3f;

    public override void UseAbility()
    {
        base.UseAbility();
        // Plain assignment, so using it again replaces the handler rather than adding a second
        // one.
        TrapGun.OnBulletShotEvt = RotateGun;
        TrapGun.Fire();
    }

    protected void RotateGun()
    {
        TrapGun.transform.Rotate(new Vector3(0, 0, Random.Range(0f, 360f)));
    }

    public override void DiscardAbility()
    {
        base.DiscardAbility();
        TrapGun.StopFire();
    }
}
