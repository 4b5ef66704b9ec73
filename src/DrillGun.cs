/*
 * Fires by reusing one preset bullet instead of creating one. MyBullet is moved to the launch
 * point, aimed, given GetAtt's attack, reactivated and reset, and then the usual shake, sound,
 * counters, callback and light run.
 */
using UnityEngine;

public class DrillGun : Gun {

	public Bullet MyBullet = null;
	public override void ShootBullet(){

		// Without a target only the error is logged, so no counter advances.
		if( ShootTarget == null ){
			Debug.LogError("no ShootTarget error");
			return ;
		}

		Transform parent = BulletRuntimeParent;
		if( parent == null ){
			parent = this.transform;
		}

		if( BulletLauchStartPointTrans != null ){
			MyBullet.transform.position = BulletLauchStartPointTrans.position;
		}else{
			MyBullet.transform.position = BulletLauchStartPoint;
		}


		FaceToTarget(MyBullet);
		MyBullet.Att = GetAtt();

		//修改跟随模式
		RotateFallower rf = MyBullet.GetComponent<RotateFallower>();
		if( rf != null ){
			// The same bullet is reused, so RotateFallower is set on every shot: off for shadow
			// guns, on for all others.
			if( IsShadowGun ){
				rf.enabled = false;
			}
			else{
				rf.enabled = true;
			}
		}	

		MyBullet.gameObject.SetActive(true);
		MyBullet.ReuseReset();

		ShakeCamera();

		if (PlayShotSound && !IsLoopShotSound)
		{
			MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayGunShotSound(this.gameObject.name, false);
		}
		_hasShotBullet++;
		if (LimitStopBulletCnt > 0)
		{//检查是否已射击有限制的数量
			_bulletCntInLimit++;
			// With a limit of 5, the fifth shot resets the count and stops firing.
			if (_bulletCntInLimit >= LimitStopBulletCnt)
			{//达到限制数量，需停止所有射击
				_bulletCntInLimit = 0;
				StopFire();
			}
		}
		if (OnBulletShotEvt != null)
		{//执行射击后回调
			OnBulletShotEvt();
		}
		if (TheLight != null)
		{
			TheLight.gameObject.SetActive(true);
			Invoke("TurnOffLight", LightDuration);
		}
	}
}
