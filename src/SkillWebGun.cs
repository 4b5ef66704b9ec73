/*
 * Enables the gun and fires it at the light sector's aim point. After 0.2 seconds it stops, hides
 * the gun and finishes. WebDuration and HoldDuration are read only through their getters.
 */
using UnityEngine;

public class SkillWebGun : Skill
{
	public Gun TheGun;

	public float WebDuration = 0.6f;

	public float HoldDuration = 1.2f;

	public float GetWebDuration()
	{
		return this.WebDuration;
	}

	public float GetHoldDuration()
	{
		return this.HoldDuration;
	}

	public override void RunSkillEffect()
	{
		this.TheGun.gameObject.SetActive(true);
		this.TheGun.ShootTarget = MonoSingleton<GamePlayCtrl>.Instance.LightSector.ShootAtPoint;
		this.TheGun.Fire();
		base.Invoke("OnSkillEffectFinish", 0.2f);
	}

	public override void OnSkillEffectFinish()
	{
		this.TheGun.StopFire();
		this.TheGun.gameObject.SetActive(false);
		base.OnSkillEffectFinish();
	}
}
