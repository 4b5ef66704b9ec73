/*
 * Flashes the sprite on a hit and passes the bullet's attack to the owning BossPunk, except for
 * three named bullet types.
 */
using UnityEngine;
using DG.Tweening;

public class PunkLaserProtectBodyPart : EnemyBodyPart {

	protected override void ShowOnHitColorEffect()
	{
		this.SR.color = new Color (1f, 1f, 1f, 1f);
		this.SR.DOFade (0.7f, 0.2f);
	}

	protected override void OnHitOtherThings (Bullet bullet)
	{
		// These bullets are ignored here and do no damage to the protect shell.
		if (bullet.name == "BulletProtect" || bullet.name == "BulletDefenseBall" || bullet.name == "TrapBullet") {
			return;
		}
		Debug.Log ("touched protect shell:" + bullet.name);
		(this.Owner as BossPunk).OnLaserCannonProtectDamaged (bullet.GetAtt ());
	}
}
