/*
 * Logs the cast, then schedules OnSkillEffectFinish after GetRuntimeDuration seconds;
 * GetRuntimeAdditionPercent exposes AdditionPercent to callers.
 */
using UnityEngine;

public class SkillFastShooting : Skill
{
	public float Duration = 3f;

	public float AdditionPercent = 0.2f;

	public void Awake()
	{
	}

	public float GetRuntimeAdditionPercent()
	{
		return this.AdditionPercent;
	}

	public float GetRuntimeDuration()
	{
		return this.Duration;
	}

	public override void RunSkillEffect()
	{
		Debug.Log("Skill SkillFastShooting ");
		base.Invoke("OnSkillEffectFinish", this.GetRuntimeDuration());
	}
}
