/*
 * Shows a charging line and a focus effect aligned with the light sector, fires the gun after
 * FocusDuration, and finishes after FocusDuration plus BulletDuration. Awake hides all three parts
 * first.
 */
using UnityEngine;

public class SkillLaserCannon : Skill
{
	public Gun TheGun;

	public GameObject FocusPE;

	public float FocusDuration = 1.2f;

	public float BulletDuration = 1.3f;

	public Transform TempShootAtPoint;

	public GameObject TempLoadLine;

	public void Awake()
	{
		this.TempLoadLine.SetActive(false);
		this.FocusPE.SetActive(false);
		this.TheGun.gameObject.SetActive(false);
	}

	public float GetFocusDuration()
	{
		return this.FocusDuration;
	}

	public float GetBulletDuration()
	{
		return this.BulletDuration;
	}

	public override void RunSkillEffect()
	{
		this.TempLoadLine.SetActive(true);
		this.FocusPE.SetActive(true);
		this.TheGun.gameObject.SetActive(false);
		// The sector's aim point position is copied into TempShootAtPoint at this moment, and the
		// gun targets that transform.
		this.TempShootAtPoint.position = MonoSingleton<GamePlayCtrl>.Instance.LightSector.ShootAtPoint.position;
		this.TheGun.ShootTarget = this.TempShootAtPoint;
		this.TempLoadLine.transform.rotation = MonoSingleton<GamePlayCtrl>.Instance.LightSector.transform.rotation;
		base.Invoke("LauchLaser", this.GetFocusDuration());
		// With the defaults, the laser fires at 1.2 s and the skill ends at 2.5 s, which gives 1.3
		// s of firing.
		base.Invoke("OnSkillEffectFinish", this.GetFocusDuration() + this.GetBulletDuration());
		MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("SkillLaserCannon", false);
	}

	public void LauchLaser()
	{
		this.TempLoadLine.SetActive(false);
		this.FocusPE.SetActive(false);
		this.TheGun.gameObject.SetActive(true);
		this.TheGun.Fire();
	}

	public override void OnSkillEffectFinish()
	{
		this.FocusPE.SetActive(false);
		this.TheGun.StopFire();
		this.TheGun.gameObject.SetActive(false);
		base.OnSkillEffectFinish();
	}
}
