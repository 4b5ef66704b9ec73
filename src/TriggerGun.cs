/*
 * Gun that fires BulletPerTrigger shots per trigger pull. It then stops, resets its count and
 * recycles itself through PoolItemTag when present.
 */
using UnityEngine;

public class TriggerGun : Gun
{
	[Tooltip("每次扣动扳机射出子弹数量")]
	public int BulletPerTrigger = 1;

	protected int _cntBulletThisTrigger;

	public override void ShootBullet()
	{
		base.ShootBullet();
		_cntBulletThisTrigger++;
		if (_cntBulletThisTrigger >= BulletPerTrigger)
		{
			_cntBulletThisTrigger = 0;
			StopFire();
			PoolItemTag poolTag = GetComponent<PoolItemTag>();
			if (poolTag != null)
			{
				poolTag.RecycleMe();
			}
		}
	}
}
