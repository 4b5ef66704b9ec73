/*
 * StartFire fires TriBladeGun once after Delay seconds through Invoke. StopFire cancels any
 * pending invoke and stops the gun.
 */
using UnityEngine;

public class AbilityTriBladeLv1 : Ability {

    public Gun TriBladeGun;

    public float Delay = 1f;
    public void StartFire()
    {
        // Invoke finds Fire by its name string, so renaming Fire would break the delayed shot.
        Invoke("Fire", Delay);
    }

    protected void Fire()
    {
        TriBladeGun.Fire();
    }

    public void StopFire()
    {
        CancelInvoke();
        TriBladeGun.StopFire();
    }
}
