/*
 * Gun that fires through an array of sub-guns rather than shooting itself. Its Update override
 * never calls the base Update, so the parent's own timed ShootBullet never runs. Start copies
 * interval, split attack, bullet name and speed into the sub-guns. Fire and StopFire start and
 * stop them together or staggered, and upgrade levels propagate to every sub-gun.
 */
using UnityEngine;

public class ShotGun : Gun
{
	public Gun[] SubGuns;

	[Tooltip("是否有间隔发射所有子枪")]
	public bool WithDelayIntervel;

	[Tooltip("每次子枪发射的间隔")]
	public float DelayIntervel;

	protected float _nextIntervalRunAt;

	protected int _nextRunIdx;

	public bool OverrideAttack = true;

	public bool OverrideBullet = true;

	public bool OverrideSpeed = true;

	protected override void Start()
	{
		base.Start();
		for (int i = 0; i < SubGuns.Length; i++)
		{
			SubGuns[i].FiringInterval = FiringInterval;
			if (OverrideAttack)
			{
				// Integer division splits the attack, so Att 100 over 3 sub-guns gives each 33.
				SubGuns[i].Att = Att / SubGuns.Length;
			}
			if (OverrideBullet)
			{
				SubGuns[i].BulletName = BulletName;
			}
			if (OverrideSpeed)
			{
				SubGuns[i].LaunchSpeed = LaunchSpeed;
			}
		}
		// Only the first sub-gun gets the camera-shake settings, so one volley shakes the camera
		// once. This requires at least one sub-gun.
		SubGuns[0].NeedShakeCamera = NeedShakeCamera;
		SubGuns[0].CameraShakeDuration = CameraShakeDuration;
		SubGuns[0].CameraShakeStrenth = CameraShakeStrenth;
	}

	public void SetAllSubGunLaunchStartTran(Transform tran)
	{
		for (int i = 0; i < SubGuns.Length; i++)
		{
			SubGuns[i].BulletLauchStartPointTrans = tran;
		}
	}

	public override void Fire()
	{
		// Sub-guns are started only on entering Firing, so repeated Fire calls don't restart the
		// stagger.
		if (State != EState.Firing)
		{
			if (WithDelayIntervel)
			{
				SubGuns[0].Fire();
				_nextIntervalRunAt = Time.time + DelayIntervel;
				// The first sub-gun has already fired, so Update continues from index 1.
				_nextRunIdx = 1;
			}
			else
			{
				for (int i = 0; i < SubGuns.Length; i++)
				{
					SubGuns[i].Fire();
				}
			}
		}
		base.Fire();
	}

	public override void StopFire()
	{
		if (State != EState.Idle)
		{
			if (WithDelayIntervel)
			{
				CancelInvoke();
			}
			for (int i = 0; i < SubGuns.Length; i++)
			{
				SubGuns[i].StopFire();
			}
		}
		base.StopFire();
	}

	protected override void Update()
	{
		if (IsMirrorGun)
		{
			// A mirror gun points opposite the light sector, while a shadow gun keeps its own
			// rotation.
			base.transform.eulerAngles = MonoSingleton<GamePlayCtrl>.Instance.LightSector.transform.rotation.eulerAngles + new Vector3(0f, 0f, 180f);
		}
		else if (!IsShadowGun)
		{
			base.transform.rotation = MonoSingleton<GamePlayCtrl>.Instance.LightSector.transform.rotation;
		}
		// With a DelayIntervel of 0.1 and 4 sub-guns, sub-guns 1, 2 and 3 start 0.1, 0.2 and 0.3
		// seconds after the first. _nextRunIdx stops the sequence past the last one.
		if (State == EState.Firing && WithDelayIntervel && _nextIntervalRunAt <= Time.time && _nextRunIdx <= SubGuns.Length - 1)
		{
			_nextIntervalRunAt = Time.time + DelayIntervel;
			SubGuns[_nextRunIdx].Fire();
			_nextRunIdx++;
		}
	}

	public override void SetUpgradeLevelUp()
	{
		base.SetUpgradeLevelUp();
		for (int i = 0; i < SubGuns.Length; i++)
		{
			SubGuns[i].SetUpgradeLevel(UpgradeLevel);
		}
	}

	public override void SetUpgradeLevel(int lv)
	{
		base.SetUpgradeLevel(lv);
		for (int i = 0; i < SubGuns.Length; i++)
		{
			SubGuns[i].SetUpgradeLevel(UpgradeLevel);
		}
	}

	public override int GetAtt()
	{
		// This returns the unmodified Att, so upgrades and bonuses apply only through each
		// sub-gun's own GetAtt.
		return Att;
	}
}
