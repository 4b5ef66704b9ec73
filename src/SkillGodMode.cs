/*
 * Turns on a circle object and the main camera's hexagon filter for Duration seconds.
 * OnSkillEffectFinish, scheduled by Invoke, then turns both off and ends by calling the base
 * finish.
 */
using UnityEngine;

public class SkillGodMode : Skill
{
	public GameObject GodCircle;

	public float Duration = 1.5f;

	public float GetDuration()
	{
		return this.Duration;
	}

	public override void RunSkillEffect()
	{
		if (this.GodCircle != null)
		{
			this.GodCircle.SetActive(true);
		}
		MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("SkillGodMode", false);
		base.Invoke("OnSkillEffectFinish", this.GetDuration());
		// The filter is optional; if the camera has none, this step is skipped.
		CameraFilterPack_AAA_SuperHexagon hexagonFilter = Camera.main.GetComponent<CameraFilterPack_AAA_SuperHexagon>();
		if (hexagonFilter != null)
		{
			hexagonFilter.enabled = true;
		}
	}

	public override void OnSkillEffectFinish()
	{
		CameraFilterPack_AAA_SuperHexagon hexagonFilter = Camera.main.GetComponent<CameraFilterPack_AAA_SuperHexagon>();
		if (hexagonFilter != null)
		{
			hexagonFilter.enabled = false;
		}
		if (this.GodCircle != null)
		{
			this.GodCircle.SetActive(false);
		}
		base.OnSkillEffectFinish();
	}
}
