/*
 * Clones the player's current gun under this object, aims the copy at the light sector's backward
 * aim point, and fires it for Duration seconds.
 */
using System;
using UnityEngine;

public class SkillMirrorGun : Skill
{
	public Gun CopyGun;

	public float Duration = 3f;

	public float GetDuration()
	{
		return this.Duration;
	}

	public override void RunSkillEffect()
	{
		GameObject gunObject = UnityEngine.Object.Instantiate<GameObject>(MonoSingleton<GamePlayCtrl>.Instance.Player.CurrGun.gameObject, base.transform);
		gunObject.SetActive(true);
		gunObject.name = MonoSingleton<GamePlayCtrl>.Instance.Player.CurrGun.name;
		this.CopyGun = gunObject.GetComponent<Gun>();
		this.CopyGun.ShootTarget = MonoSingleton<GamePlayCtrl>.Instance.LightSector.BackShootAtPoint;
		this.CopyGun.IsMirrorGun = true;
		this.CopyGun.Fire();
		base.Invoke("OnSkillEffectFinish", this.GetDuration());
	}

	/// <summary>
	/// Stops and destroys the clone made by RunSkillEffect, so each run creates a fresh copy.
	/// </summary>
	public override void OnSkillEffectFinish()
	{
		this.CopyGun.StopFire();
		UnityEngine.Object.Destroy(this.CopyGun.gameObject);
		base.OnSkillEffectFinish();
	}
}
