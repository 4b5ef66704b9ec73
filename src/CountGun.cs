/*
 * Makes every SPIntervalCnt-th shot a special one, with its own bullet, its own attack and a
 * stronger camera shake; the other shots use the values that Start saved.
 */
using UnityEngine;

public class CountGun : Gun {

	/// <summary>
	/// 狙击枪子弹造成克制性伤害
	/// </summary>
	public int SPAtt = 100;
	public int SPIntervalCnt = 3;

	public string SPBulletName = null;

	protected int _shootCnt = 1;

	protected string _orgBulletName = null;
	public string OrgBulletName{
		get{
			return _orgBulletName;
		}
	}

	protected int _orgAtt = 100;

	protected float _orgCameraShakeDuration = -1;
	protected float _orgCameraShakeStrenth = -1;

	/// <summary>
	/// Snapshots the inspector values so the else branch can restore them after a special shot.
	/// </summary>
	protected override void Start () {
		base.Start();
		_orgBulletName = BulletName;
		_orgAtt = Att;
		_orgCameraShakeDuration = CameraShakeDuration;
		_orgCameraShakeStrenth = CameraShakeStrenth;
	}

	/// <summary>
	/// The settings change after base.ShootBullet, so they apply to the next shot. _shootCnt starts
	/// at 1, so with an interval of 3 the count reaches 3 after the second shot, which makes the
	/// third, sixth and ninth shots special.
	/// </summary>
	public override void ShootBullet ()
	{
		base.ShootBullet();

		_shootCnt ++;

		if( _shootCnt >= SPIntervalCnt ){
			//造成克制性伤害
			BulletName = SPBulletName;
			Att = SPAtt;

			_shootCnt = 0;

			//造成特殊震动
			CameraShakeDuration = 1.2f*CameraShakeDuration;
			CameraShakeStrenth = 1.6f*CameraShakeStrenth;
		}
		else {
			//普通的子弹
			BulletName = _orgBulletName;
			Att = _orgAtt;

			//还原原始震动参数
			CameraShakeDuration = _orgCameraShakeDuration;
			CameraShakeStrenth = _orgCameraShakeStrenth;
		}
	}

}
