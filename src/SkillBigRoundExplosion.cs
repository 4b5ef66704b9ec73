/*
 * Charges, then fires a one-shot gun: a cast shows TempLoadDisp at a launch point and aims TheGun,
 * Lauch hides the display and fires with sound after FocusDuration, and the skill finishes 0.2 s
 * later by stopping and hiding the gun.
 */
using UnityEngine;

public class SkillBigRoundExplosion : Skill
{
	public Gun TheGun;

	public float FocusDuration = 0.3f;

	public Transform TempShootAtPoint;

	public GameObject TempLoadDisp;

	public Transform AimAt;

	public void Awake()
	{
		this.TempLoadDisp.SetActive(false);
		this.TheGun.gameObject.SetActive(false);
	}

	public float GetFocusDuration()
	{
		return this.FocusDuration;
	}

	public override void RunSkillEffect()
	{
		this.TempLoadDisp.SetActive(true);
		this.TheGun.gameObject.SetActive(false);
		// Scales the shoot-at point's position away from the world origin, so (1, 2, 0) becomes
		// (3.1, 6.2, 0).
		TempShootAtPoint.position = MonoSingleton<GamePlayCtrl>.Instance.LightSector.ShootAtPoint.position * 3.1f;
		this.TheGun.ShootTarget = this.AimAt;
		this.TheGun.BulletLauchStartPoint = this.TempShootAtPoint.position;
		this.TempLoadDisp.transform.position = this.TempShootAtPoint.position;
		base.Invoke("Lauch", this.GetFocusDuration());
		base.Invoke("OnSkillEffectFinish", this.GetFocusDuration() + 0.2f);
	}

	public void Lauch()
	{
		this.TempLoadDisp.SetActive(false);
		this.TheGun.gameObject.SetActive(true);
		this.TheGun.Fire();
		MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("BigRoundExplosion", false);
	}

	public override void OnSkillEffectFinish()
	{
		this.TheGun.StopFire();
		this.TheGun.gameObject.SetActive(false);
		base.OnSkillEffectFinish();
	}
}
