/*
 * Enables the shock wave gun, fires it at the light sector's aim point and plays a sound. After
 * 0.1 seconds it stops and hides the gun before finishing; Awake hides it at the start.
 */
using UnityEngine;

public class SkillShockWave : Skill
{
	public Gun ShockWaveGun;

	public void Awake()
	{
		this.ShockWaveGun.gameObject.SetActive(false);
	}

	public override void RunSkillEffect()
	{
		Debug.Log("Skill ShockWave ");
		this.ShockWaveGun.gameObject.SetActive(true);
		this.ShockWaveGun.ShootTarget = MonoSingleton<GamePlayCtrl>.Instance.LightSector.ShootAtPoint;
		this.ShockWaveGun.Fire();
		MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("SkillShockWave", false);
		base.Invoke("OnSkillEffectFinish", 0.1f);
	}

	public override void OnSkillEffectFinish()
	{
		this.ShockWaveGun.StopFire();
		this.ShockWaveGun.gameObject.SetActive(false);
		base.OnSkillEffectFinish();
	}
}
