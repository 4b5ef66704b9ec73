/*
 * Bullet that fires up to two guns from its own position when it is hit. GetAtt always returns 10.
 * OnBeHit empties HP so the base hit handling kills the bullet, records what was hit, and calls
 * RunTrigger. RunTrigger fires the first gun whenever its name is set, copying this bullet's Att
 * and Speed into it. It fires the second gun only when a random roll passes TriggerGun2RandWeight.
 * Both guns aim at TriggerShootTarget, or at this bullet's own transform if none is set.
 */
using UnityEngine;

public class TriggerBullet : Bullet
{
	public override int GetAtt()
	{
		return 10;
	}

	public override void OnBeHit(GameObject hitThing, int damage = 1, int attDecrese = 0)
	{
		// With HP at 0, the base call's HP path always ends in OnDead, whatever the damage.
		this._runtimeHP = 0;
		base.OnBeHit(hitThing, damage, attDecrese);
		// Stored before RunTrigger, so the UseRelPosition offset can use the hit object's
		// position.
		this._currHitThing = hitThing;
		this.RunTrigger();
	}

	public virtual void RunTrigger()
	{
		if (!string.IsNullOrEmpty(this.TriggerGunFullName))
		{
			Gun gunByFullName = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetGunByFullName(this.TriggerGunFullName, MonoSingleton<GamePlayCtrl>.Instance.BulletRuntimeParent);
			gunByFullName.transform.position = base.transform.position;
			gunByFullName.Att = this.Att;
			gunByFullName.LaunchSpeed = this.Speed;
			gunByFullName.BulletLauchStartPoint = base.transform.position;
			if (this.UseRelPosition && this._currHitThing != null)
			{
				// The launch point moves 30% of the way toward the hit object. For example, with
				// the bullet at (0,0) and the hit object at (2,1), the gun launches from
				// (0.6,0.3), and the z difference is dropped.
				Vector3 offset = this._currHitThing.transform.position - base.transform.position;
				offset = new Vector3(offset.x * 0.3f, offset.y * 0.3f, 0f);
				gunByFullName.BulletLauchStartPoint = base.transform.position + offset;
			}
			if (this.TriggerShootTarget != null)
			{
				gunByFullName.ShootTarget = this.TriggerShootTarget;
			}
			else
			{
				gunByFullName.ShootTarget = base.transform;
			}
			gunByFullName.Fire();
		}
		if (!string.IsNullOrEmpty(this.TriggerGun2FullName))
		{
			// With the default weight of 10, the second gun fires only when the roll is below 10.
			int roll = RandomUtil.RandomIdx(100, false);
			if (roll < this.TriggerGun2RandWeight)
			{
				// Unlike the first gun, this one keeps its own Att and LaunchSpeed.
				Gun gunByFullName2 = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetGunByFullName(this.TriggerGun2FullName, MonoSingleton<GamePlayCtrl>.Instance.BulletRuntimeParent);
				gunByFullName2.transform.position = base.transform.position;
				gunByFullName2.BulletLauchStartPoint = base.transform.position;
				if (this.UseRelPosition && this._currHitThing != null)
				{
					Vector3 offset = this._currHitThing.transform.position - base.transform.position;
					offset = new Vector3(offset.x * 0.3f, offset.y * 0.3f, 0f);
					gunByFullName2.BulletLauchStartPoint = base.transform.position + offset;
				}
				if (this.TriggerShootTarget != null)
				{
					gunByFullName2.ShootTarget = this.TriggerShootTarget;
				}
				else
				{
					gunByFullName2.ShootTarget = base.transform;
				}
				gunByFullName2.Fire();
			}
		}
	}

	public string TriggerGunFullName;

	public string TriggerGun2FullName;

	public int TriggerGun2RandWeight = 10;

	public bool UseRelPosition;

	/// <summary>
	/// Stays null until the bullet is hit; while it is null, the UseRelPosition offset is skipped.
	/// </summary>
	protected GameObject _currHitThing;

	public Transform TriggerShootTarget;
}
