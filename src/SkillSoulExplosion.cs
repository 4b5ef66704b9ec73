/*
 * Raises a ready flag when run and clears it in OnSkillEffectFinish, which this class never
 * schedules itself; GetIsExplosionReady exposes the flag.
 */
using UnityEngine;

public class SkillSoulExplosion : Skill
{
	public int BaseAtt = 200;

	protected bool _isExplosionReady;

	public int GetAtt()
	{
		return this.BaseAtt;
	}

	public bool GetIsExplosionReady()
	{
		return this._isExplosionReady;
	}

	public override void RunSkillEffect()
	{
		this._isExplosionReady = true;
	}

	public override void OnSkillEffectFinish()
	{
		this._isExplosionReady = false;
		base.OnSkillEffectFinish();
	}
}
