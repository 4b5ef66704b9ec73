/*
 * Spawns bullets from a named pool on a timer while in the Firing state. Fire and StopFire switch
 * between Idle and Firing. Each Update may retarget through auto-aim, then calls ShootBullet once
 * the fire interval has passed. ShootBullet sets each bullet's speed, start position, facing
 * toward ShootTarget and attack, then drives camera shake, sound, the muzzle light and the
 * per-round shot limit. Attack grows with UpgradeLevel and an optional player-wide bonus, and the
 * interval can shrink while the fast-shooting skill runs.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

public class Gun : MonoBehaviour
{
	public enum EGunFireType
	{
		None = 0,
		Fast = 1,
		Mid = 2
	}

	public enum EState
	{
		Idle = 0,
		Firing = 1
	}

	[Tooltip("攻击力")]
	public int Att = 100;

	[Tooltip("发射时初速度")]
	public float LaunchSpeed = 200f;

	public bool CanAutoAim;

	[Tooltip("开启自动瞄准后还是否有红色引导线")]
	public bool WithAimRedLine;

	[Tooltip("每枪使用的子弹名称")]
	public string BulletName;

	[Tooltip("射出子弹的Runtime父节点，一般为空，如果炮塔发射需要绑定到举着炮旋转的节点，用( 枪塔.transform)")]
	public Transform BulletRuntimeParent;

	[Tooltip("瞄准目标")]
	public Transform ShootTarget;

	[Tooltip("是否在速度上加仿真喷灯摇动")]
	public bool WithSpeedShake;

	[Tooltip("用于每轮开火限制子弹数量，0为不限制")]
	public int LimitStopBulletCnt;

	/// <summary>
	/// Counts every bullet this gun has shot. It is only ever incremented.
	/// </summary>
	protected int _hasShotBullet;

	/// <summary>
	/// Shots fired in the current limited round; it resets to 0 when it reaches LimitStopBulletCnt.
	/// </summary>
	protected int _bulletCntInLimit;

	[Tooltip("炮弹产生点的偏移")]
	public Vector3 BulletLauchStartPoint = Vector3.zero;

	[Tooltip("子弹出膛起点的定位节点，如果不为Null则覆盖BulletLauchStartPoint")]
	public Transform BulletLauchStartPointTrans;

	[Tooltip("射击后摄像机抖动影响的持续时间")]
	public float CameraShakeDuration = 0.1f;

	[Tooltip("射击后摄影机晃动是否抖动消失")]
	public bool NeedShakeFadeOut = true;

	[Tooltip("摄影机抖动幅度")]
	public float CameraShakeStrenth = 0.05f;

	[Tooltip("摄影机抖动频率")]
	public int CameraShakeVibrato = 10;

	public bool NeedShakeCamera;

	[Tooltip("是否摇晃相对于射击坐标系！")]
	public bool NeedAimShake;

	[Tooltip("摇晃的范围，圆心为瞄准点")]
	public float AimShakeRange = 0.1f;

	[Tooltip("射击音效")]
	public bool PlayShotSound = true;

	[Tooltip("射击时闪光的长度")]
	public float LightDuration = 0.1f;

	[Tooltip("每次升级的百分比（如0.05：5%）")]
	public float PercentPerUpgrade = 0.06f;

	[Tooltip("如果开启速射技能是否受技能加强")]
	public bool CanEffectByFastShooting;

	public EState State;

	[Tooltip("炮弹覆盖使用GameStaticDefine中的设置")]
	public bool UseGunLaunchSpeed = true;

	[Tooltip("喷灯速度波动比率")]
	public float SpeedShakePercent = 0.3f;

	[Space(10f)]
	[Tooltip("循环音效")]
	public bool IsLoopShotSound;

	public AudioSource LoopShotSound;

	[Tooltip("每次开火的间隔")]
	public float FiringInterval = 1f;

	/// <summary>
	/// Starting at -1 means the first Update after Fire passes the time check and shoots at once.
	/// </summary>
	protected float _nextFireTime = -1f;

	public UnityAction OnBulletShotEvt;

	public UnityAction OnStopFireEvt;

	/// <summary>
	/// Set when firing starts from Idle, passed to the shot sound, and cleared after the first
	/// bullet.
	/// </summary>
	private bool _isFirstShot;

	public bool IsMirrorGun;

	public bool IsShadowGun;

	public bool CanUseUpAtt;

	public Light TheLight;

	public int UpgradeLevel;

	public EGunFireType GunFireType;

	protected virtual void Start()
	{
		// A gun with an empty bullet name disables its own GameObject, so it never updates or
		// fires.
		if (BulletName == "")
		{
			Debug.LogError("some gun has no bullet name");
			base.gameObject.SetActive(false);
		}
	}

	public virtual void Fire()
	{
		// Only the Idle-to-Firing transition marks the first shot and starts the loop sound.
		// Calling Fire again while already firing changes nothing.
		if (State == EState.Idle)
		{
			_isFirstShot = true;
			if (IsLoopShotSound && LoopShotSound != null)
			{
				LoopShotSound.Play();
			}
		}
		State = EState.Firing;
	}

	public virtual void StopFire()
	{
		if (IsLoopShotSound && LoopShotSound != null)
		{
			LoopShotSound.Stop();
		}
		// OnStopFireEvt is raised only when actually leaving Firing, so repeated StopFire calls
		// raise it once.
		if (State != EState.Idle && OnStopFireEvt != null)
		{
			OnStopFireEvt();
		}
		State = EState.Idle;
	}

	public void FaceToTarget(Bullet bullet)
	{
		Vector3 aimOffset = Vector3.zero;
		if (NeedAimShake)
		{
			Vector2 shake = UnityEngine.Random.insideUnitCircle * AimShakeRange;
			aimOffset.x = shake.x;
			aimOffset.y = shake.y;
		}
		Vector3 direction = Vector3.zero;
		// With no target the direction stays zero; normalizing leaves it zero, Atan2(0,0) gives 0,
		// and the bullet ends up rotated -90 degrees.
		if (ShootTarget && ShootTarget.gameObject)
		{
			direction = ShootTarget.position + aimOffset - base.transform.position;
		}
		direction.Normalize();
		float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
		// Subtracting 90 aligns the bullet's local up, the axis its velocity uses, with the aim
		// direction. A target straight to the right gives an angle of 0 and a z rotation of -90,
		// which turns up toward the right.
		bullet.transform.rotation = Quaternion.Euler(0f, 0f, angle - 90f);
	}

	public virtual void ShakeCamera()
	{
		if (NeedShakeCamera)
		{
			Camera.main.DOShakePosition(CameraShakeDuration, CameraShakeStrenth, CameraShakeVibrato, 90f, NeedShakeFadeOut);
		}
	}

	public virtual void SetUpgradeLevelUp()
	{
		UpgradeLevel++;
	}

	public virtual void SetUpgradeLevel(int lv)
	{
		UpgradeLevel = lv;
	}

	public virtual int GetAtt()
	{
		// With Att 100, UpgradeLevel 3 and PercentPerUpgrade 0.06, the result is 100 + 18 = 118. A
		// player bonus of 0.1 adds another 10 based on the base Att, giving 128. Each part is
		// truncated separately.
		int att = Att + (int)(Att * (UpgradeLevel * PercentPerUpgrade));
		if (CanUseUpAtt)
		{
			att += (int)(Att * MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.GetAttUpPercent());
		}
		return att;
	}

	public virtual void ShootBullet()
	{
		if (ShootTarget == null || ShootTarget.gameObject == null)
		{
			Debug.LogWarning("no ShootTarget error");
			return;
		}
		Transform parent = BulletRuntimeParent;
		if (parent == null)
		{
			// Without a gun-specific parent, bullets go under the shared runtime parent.
			parent = MonoSingleton<GamePlayCtrl>.Instance.BulletRuntimeParent;
		}
		Bullet bullet = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetBulletByName(BulletName, parent);
		if (bullet == null)
		{
			Debug.LogError("can not get a bullet");
			return;
		}
		// When this is false the gun leaves the bullet's velocity untouched, keeping whatever the
		// bullet already has.
		if (UseGunLaunchSpeed)
		{
			if (WithSpeedShake)
			{
				// With LaunchSpeed 200 and SpeedShakePercent 0.3 the speed is drawn from 140 to
				// 260.
				float speed = LaunchSpeed + UnityEngine.Random.Range(-SpeedShakePercent * LaunchSpeed, SpeedShakePercent * LaunchSpeed);
				bullet.SetVeloctiy(Vector2.up, speed);
			}
			else
			{
				bullet.SetVeloctiy(Vector2.up, LaunchSpeed);
			}
		}
		if (BulletLauchStartPointTrans != null)
		{
			bullet.transform.position = BulletLauchStartPointTrans.position;
		}
		else
		{
			// The offset is written as a world position, not added to the gun's own position.
			bullet.transform.position = BulletLauchStartPoint;
		}
		FaceToTarget(bullet);
		bullet.Att = GetAtt();
		ShakeCamera();
		if (PlayShotSound && !IsLoopShotSound)
		{
			MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayGunShotSound(base.gameObject.name, _isFirstShot);
		}
		if (_isFirstShot)
		{
			_isFirstShot = false;
		}
		_hasShotBullet++;
		// With LimitStopBulletCnt 3, the third shot resets the round counter and calls StopFire. A
		// later Fire starts a new round of three.
		if (LimitStopBulletCnt > 0)
		{
			_bulletCntInLimit++;
			if (_bulletCntInLimit >= LimitStopBulletCnt)
			{
				_bulletCntInLimit = 0;
				StopFire();
			}
		}
		if (OnBulletShotEvt != null)
		{
			OnBulletShotEvt();
		}
		if (TheLight != null)
		{
			TheLight.gameObject.SetActive(true);
			// Invoke looks the method up by its name string, so renaming TurnOffLight would stop
			// the light from switching off.
			Invoke("TurnOffLight", LightDuration);
		}
	}

	public void TurnOffLight()
	{
		if (TheLight != null)
		{
			TheLight.gameObject.SetActive(false);
		}
	}

	public float GetRuntimeFireInterval()
	{
		if (!CanEffectByFastShooting)
		{
			return FiringInterval;
		}
		float intervalMulti = 1f;
		if (MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.FastShooting.State == Skill.EState.Running)
		{
			// A fast-shooting addition of 0.25 makes a 1-second interval 0.75 seconds.
			intervalMulti = 1f - MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.FastShooting.GetRuntimeAdditionPercent();
			return FiringInterval * intervalMulti;
		}
		return FiringInterval;
	}

	protected virtual void Update()
	{
		// Auto-aim overwrites ShootTarget every frame, falling back to the light sector's aim
		// point when no target is found.
		if (GameGlobalConf.AutoAim > 0 && CanAutoAim)
		{
			Transform autoAimTarget = MonoSingleton<GamePlayCtrl>.Instance.AutoAimArea.GetAutoAimTarget();
			if (autoAimTarget == null)
			{
				autoAimTarget = MonoSingleton<GamePlayCtrl>.Instance.LightSector.ShootAtPoint;
			}
			ShootTarget = autoAimTarget;
		}
		// At most one bullet is fired per frame, and the next fire time is counted from the
		// current time rather than from the previous schedule.
		if (State != EState.Idle && !(Time.time < _nextFireTime))
		{
			_nextFireTime = Time.time + GetRuntimeFireInterval();
			ShootBullet();
		}
	}
}
