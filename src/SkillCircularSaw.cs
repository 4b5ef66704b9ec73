/*
 * Shows and fires the Saw gun for Duration seconds while repeating its sound, then cancels the
 * repeats and stops and hides the saw.
 */
using UnityEngine;

public class SkillCircularSaw : Skill
{
	public Gun Saw;

	public float Duration = 3f;

	public void Awake()
	{
		this.Saw.gameObject.SetActive(false);
	}

	public override void RunSkillEffect()
	{
		Debug.Log("Skill Circular Saw!!!");
		this.Saw.gameObject.SetActive(true);
		this.Saw.Fire();
		base.Invoke("OnSkillEffectFinish", this.Duration);
		// Repeats start 0.15 s later, so the direct call below covers time zero.
		base.InvokeRepeating("PlaySoundEffect", 0.15f, 0.15f);
		this.PlaySoundEffect();
	}

	public void PlaySoundEffect()
	{
		MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("SkillCircularSaw", true);
	}

	public override void OnSkillEffectFinish()
	{
		base.CancelInvoke();
		this.Saw.StopFire();
		this.Saw.gameObject.SetActive(false);
		base.OnSkillEffectFinish();
	}
}
