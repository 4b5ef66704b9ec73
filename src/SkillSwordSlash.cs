/*
 * Enables the slash gun and fires it at the light sector's aim point. After 0.1 seconds it stops
 * and hides the gun and finishes; Awake keeps the gun hidden until it is used.
 */
using UnityEngine;

public class SkillSwordSlash : Skill
{
	public Gun TheGun;

	public void Awake()
	{
		this.TheGun.gameObject.SetActive(false);
	}

	public override void RunSkillEffect()
	{
		Debug.Log("Skill Sword Slash ");
		this.TheGun.gameObject.SetActive(true);
		this.TheGun.ShootTarget = MonoSingleton<GamePlayCtrl>.Instance.LightSector.ShootAtPoint;
		this.TheGun.Fire();
		base.Invoke("OnSkillEffectFinish", 0.1f);
	}

	public override void OnSkillEffectFinish()
	{
		this.TheGun.StopFire();
		this.TheGun.gameObject.SetActive(false);
		base.OnSkillEffectFinish();
	}
}
