using System;
using UnityEngine;

/// <summary>
/// Sends a moving copy of the player's gun, with a bot, from the start point towards the aim point
/// for Duration seconds.
/// </summary>
public class SkillShadowGun : Skill
{
	public float Duration = 3f;

	public ShadowBot ShadowBotTpl;

	public bool CanUseAutoAim;

	public Gun CopyGun;

	public GameObject StartLocationPoint;

	protected GameObject _copyStartPoint;

	public float GetDuration()
	{
		return this.Duration;
	}

	public override void RunSkillEffect()
	{
		// All copies hang under one cloned start point, so destroying it removes the whole group.
		this._copyStartPoint = UnityEngine.Object.Instantiate<GameObject>(this.StartLocationPoint.gameObject, base.transform);
		this._copyStartPoint.transform.position = this.StartLocationPoint.transform.position;
		// The target is a clone as well, so it moves with the group rather than following the
		// player's aim.
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(MonoSingleton<GamePlayCtrl>.Instance.LightSector.ShootAtPoint.gameObject, this._copyStartPoint.transform);
		gameObject.transform.position = MonoSingleton<GamePlayCtrl>.Instance.LightSector.ShootAtPoint.transform.position;
		GameObject gameObject2 = UnityEngine.Object.Instantiate<GameObject>(MonoSingleton<GamePlayCtrl>.Instance.Player.CurrGun.gameObject, this._copyStartPoint.transform);
		gameObject2.SetActive(true);
		gameObject2.name = MonoSingleton<GamePlayCtrl>.Instance.Player.CurrGun.name;
		this.CopyGun = gameObject2.GetComponent<Gun>();
		this.CopyGun.ShootTarget = gameObject.transform;
		// The copy has no camera shake, fast-shooting boost or light, so only the player's gun
		// does these.
		this.CopyGun.IsShadowGun = true;
		this.CopyGun.CanEffectByFastShooting = false;
		this.CopyGun.NeedShakeCamera = false;
		this.CopyGun.BulletLauchStartPointTrans = this._copyStartPoint.transform;
		this.CopyGun.TheLight = null;
		// Shotgun sub-guns need their launch points reset, or they would keep the player's gun
		// positions.
		if (gameObject2.GetComponent<ShotGun>() != null)
		{
			gameObject2.GetComponent<ShotGun>().SetAllSubGunLaunchStartTran(this._copyStartPoint.transform);
		}
		// For count guns the original bullet name is used rather than the current one.
		if (typeof(CountGun).IsAssignableFrom(MonoSingleton<GamePlayCtrl>.Instance.Player.CurrGun.GetType()))
		{
			this.CopyGun.BulletName = ((CountGun)MonoSingleton<GamePlayCtrl>.Instance.Player.CurrGun).OrgBulletName;
		}
		this.CopyGun.Fire();
		// The group drifts towards the aim point at 0.2.
		Movement movement = this._copyStartPoint.AddComponent<Movement>();
		movement.Direction = gameObject.transform.position;
		movement.VelocityValue = 0.2f;
		GameObject gameObject3 = UnityEngine.Object.Instantiate<GameObject>(this.ShadowBotTpl.gameObject, this._copyStartPoint.transform);
		gameObject3.transform.localPosition = Vector3.zero;
		gameObject3.transform.up = gameObject.transform.position;
		gameObject3.transform.localEulerAngles = new Vector3(0f, 0f, gameObject3.transform.localEulerAngles.z);
		gameObject3.transform.localScale = Vector3.one;
		gameObject3.gameObject.SetActive(true);
		ShadowBot component = gameObject3.GetComponent<ShadowBot>();
		component.CopyGun = this.CopyGun;
		component.CopyGunOrgTarget = this.CopyGun.ShootTarget;
		if (this.CanUseAutoAim)
		{
			component.StartAutoAim();
		}
		base.Invoke("OnSkillEffectFinish", this.GetDuration());
	}

	public override void OnSkillEffectFinish()
	{
		// Pending invokes are cancelled, so an early finish does not run it a second time.
		base.CancelInvoke();
		if (this.CopyGun != null)
		{
			this.CopyGun.StopFire();
			UnityEngine.Object.Destroy(this.CopyGun.gameObject);
		}
		if (this._copyStartPoint != null)
		{
			UnityEngine.Object.Destroy(this._copyStartPoint.gameObject);
		}
		base.OnSkillEffectFinish();
	}
}
