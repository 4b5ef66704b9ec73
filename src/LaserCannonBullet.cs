/*
 * Laser bullet: StartBiuBiu plays the firing animation, and after the LaserCannon skill's
 * BulletDuration, EndBiuBiu turns off the collider and plays the ending animation.
 */
using UnityEngine;

public class LaserCannonBullet : Bullet
{
	public float GetBiuBiuDuration()
	{
		return MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.LaserCannon.BulletDuration;
	}

	public void StartBiuBiu()
	{
		this.SAnimator.PlayAnimByName("BiuBiu");
		base.Invoke("EndBiuBiu", this.GetBiuBiuDuration());
	}

	public void EndBiuBiu()
	{
		this.StopCollider();
		this.SAnimator.PlayAnimByName("EndBiuBiu");
	}
}
