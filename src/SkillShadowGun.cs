/*
 * Spawns a moving clone of the player's current gun with a bot on it, fires for Duration seconds,
 * then destroys the clones. A copied start point is the parent of the copied aim target, the gun
 * and the bot, and a Movement component moves it, so all of them travel together.
 */
using System;
using UnityEngine;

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
		this._copyStartPoint = UnityEngine.Object.Instantiate<GameObject>(this.StartLocationPoint.gameObject, base.transform);
		this._copyStartPoint.transform.position = this.StartLocationPoint.transform.position;
		// The aim target is a copy placed at the light sector's current aim point and parented to
		// the start point, so it travels with the gun.
		GameObject target = UnityEngine.Object.Instantiate<GameObject>(MonoSingleton<GamePlayCtrl>.Instance.LightSector.ShootAtPoint.gameObject, this._copyStartPoint.transform);
		target.transform.position = MonoSingleton<GamePlayCtrl>.Instance.LightSector.ShootAtPoint.transform.position;
		GameObject gunObject = UnityEngine.Object.Instantiate<GameObject>(MonoSingleton<GamePlayCtrl>.Instance.Player.CurrGun.gameObject, this._copyStartPoint.transform);
		gunObject.SetActive(true);
		gunObject.name = MonoSingleton<GamePlayCtrl>.Instance.Player.CurrGun.name;
		this.CopyGun = gunObject.GetComponent<Gun>();
		this.CopyGun.ShootTarget = target.transform;
		this.CopyGun.IsShadowGun = true;
		// The copy is not affected by fast shooting, does not shake the camera, has no light, and
		// launches its bullets from the moving start point.
		this.CopyGun.CanEffectByFastShooting = false;
		this.CopyGun.NeedShakeCamera = false;
		this.CopyGun.BulletLauchStartPointTrans = this._copyStartPoint.transform;
		this.CopyGun.TheLight = null;
		if (gunObject.GetComponent<ShotGun>() != null)
		{
			gunObject.GetComponent<ShotGun>().SetAllSubGunLaunchStartTran(this._copyStartPoint.transform);
		}
		// For a CountGun, the copy takes OrgBulletName from the player's gun as its bullet name.
		if (typeof(CountGun).IsAssignableFrom(MonoSingleton<GamePlayCtrl>.Instance.Player.CurrGun.GetType()))
		{
			this.CopyGun.BulletName = ((CountGun)MonoSingleton<GamePlayCtrl>.Instance.Player.CurrGun).OrgBulletName;
		}
		this.CopyGun.Fire();
		Movement movement = this._copyStartPoint.AddComponent<Movement>();
		movement.Direction = target.transform.position;
		movement.VelocityValue = 0.2f;
		GameObject botObject = UnityEngine.Object.Instantiate<GameObject>(this.ShadowBotTpl.gameObject, this._copyStartPoint.transform);
		botObject.transform.localPosition = Vector3.zero;
		botObject.transform.up = target.transform.position;
		// The bot's up axis is set from the target's position, and then only its local Z rotation
		// is kept.
		botObject.transform.localEulerAngles = new Vector3(0f, 0f, botObject.transform.localEulerAngles.z);
		botObject.transform.localScale = Vector3.one;
		botObject.gameObject.SetActive(true);
		ShadowBot shadowBot = botObject.GetComponent<ShadowBot>();
		shadowBot.CopyGun = this.CopyGun;
		shadowBot.CopyGunOrgTarget = this.CopyGun.ShootTarget;
		if (this.CanUseAutoAim)
		{
			shadowBot.StartAutoAim();
		}
		base.Invoke("OnSkillEffectFinish", this.GetDuration());
	}

	public override void OnSkillEffectFinish()
	{
		// CancelInvoke drops any pending scheduled finish, so a finish that comes early does not
		// run a second time.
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
