/*
 * Fires FireCount shots (3 by default) of 60 attack at the light sector's aim point. The finish
 * comes from the gun's stop callback wired in Awake, not from a timer.
 */
using UnityEngine;
using UnityEngine.Events;

public class SkillTriBladeGun : Skill
{
	public Gun TheGun;

	public int FireCount = 3;

	public int GetFireCount()
	{
		return this.FireCount;
	}

	public int GetAtt()
	{
		return 60;
	}

	public void Awake()
	{
		this.TheGun.OnStopFireEvt = new UnityAction(this.OnSkillEffectFinish);
	}

	public override void RunSkillEffect()
	{
		this.TheGun.ShootTarget = MonoSingleton<GamePlayCtrl>.Instance.LightSector.ShootAtPoint;
		this.TheGun.LimitStopBulletCnt = this.GetFireCount();
		this.TheGun.Att = this.GetAtt();
		this.TheGun.Fire();
	}
}
