/*
 * A missile enemy whose speed and spin are drawn at random when it starts, with its sprite easing
 * from a sideways angle to straight. When it dies, it places an explosion bullet carrying
 * ExplosionAtt at its position and shakes the camera.
 */
using UnityEngine;
using DG.Tweening;

public class EnemyPunkMissile : Enemy
{
	public float SpeedMultiMin = 1f;
	public float SpeedMultiMax = 3f;
	public float RTSpeedMinMulti = 1f;
	public float RTSpeedMaxMulti = 3f;
	public Rotater RT;
	public float SRRotateDuration = 1.5f;
	public int ExplosionAtt = 200;
	public float CameraShakeDuration = 0.3f;
	public float CameraShakeStrenth = 0.3f;
	public string BommerBulletName = "PunkMissileExplosionBullet";

	protected override void Start ()
	{
		this.BodyMovement.SetMoveSpeedMulti (Random.Range (this.SpeedMultiMin, this.SpeedMultiMax));
		// The multipliers scale the preset speed, so with the default positive multipliers the
		// sign is kept. Example: -30 from a Right launcher gives a value between -30 and -90.
		this.RT.Speed = Random.Range (this.RTSpeedMinMulti * this.RT.Speed, this.RTSpeedMaxMulti * this.RT.Speed);
		// The sign picks the starting sprite angle of 90 or -90 degrees, which then eases to 0
		// over SRRotateDuration.
		if (this.RT.Speed < 0f) {
			this.SR.transform.localEulerAngles = new Vector3 (0f, 0f, 90f);

		} else {
			this.SR.transform.localEulerAngles = new Vector3 (0f, 0f, -90f);
		}
		this.SR.transform.DOLocalRotate (new Vector3 (0f, 0f, 0f), this.SRRotateDuration);
	}

	public override void OnDead (Bullet bullet)
	{
		base.OnDead (bullet);
		// The explosion bullet is fetched by name under the bullet runtime parent and gets this
		// missile's position and attack.
		Bullet explosion = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetBulletByName (BommerBulletName, MonoSingleton<GamePlayCtrl>.Instance.BulletRuntimeParent);
		explosion.transform.position = this.transform.position;
		explosion.Att = this.ExplosionAtt;
		Camera.main.DOShakePosition (this.CameraShakeDuration, this.CameraShakeStrenth, 10, 90f, true);
	}
}
