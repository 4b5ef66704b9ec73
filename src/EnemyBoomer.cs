/*
 * Explodes on death: after the normal OnDead, it takes an explosion bullet from the object
 * manager, places it at the enemy with ExplosionAtt as its attack, and shakes the main camera
 * through DOTween.
 */
using UnityEngine;
using DG.Tweening;

public class EnemyBoomer : Enemy
{
	public int ExplosionAtt = 1000;
	public float CameraShakeDuration = 0.3f;
	public float CameraShakeStrenth = 0.3f;
	public string BommerBulletName = "BoomerExplosionBullet";

	public override void OnDead(Bullet bullet)
	{
		base.OnDead(bullet);

		Bullet exupplsionBullet =
			MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetBulletByName(BommerBulletName, MonoSingleton<GamePlayCtrl>.Instance.BulletRuntimeParent);
		exupplsionBullet.transform.position = this.transform.position;
		exupplsionBullet.Att = ExplosionAtt;

		Camera.main.DOShakePosition(CameraShakeDuration, CameraShakeStrenth);
	}

	
}
