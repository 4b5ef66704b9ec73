/*
 * Fires the gun at the light sector's aim point with Att damage. After 0.1 seconds it reports the
 * skill finished and stops the gun.
 */
using UnityEngine;

public class SkillLightningBall : Skill
{
	public Gun TheGun;

	public int Att = 100;

	public int GetAtt()
	{
		return this.Att;
	}

	public override void RunSkillEffect()
	{
		this.TheGun.ShootTarget = MonoSingleton<GamePlayCtrl>.Instance.LightSector.ShootAtPoint;
		this.TheGun.Att = this.GetAtt();
		this.TheGun.Fire();
		base.Invoke("StopFire", 0.1f);
	}

	public void StopFire()
	{
		this.OnSkillEffectFinish();
		this.TheGun.StopFire();
	}
}
