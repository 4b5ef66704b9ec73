/*
 * Flashes the sprite on a hit, fading it to 0.7 alpha over 0.2 seconds, and passes each bullet's
 * attack to the owning BossPunk's ShieldOnHit.
 */
using UnityEngine;
using DG.Tweening;

public class ShieldBodyPart : EnemyBodyPart {

	protected override void ShowOnHitColorEffect()
	{
		this.SR.color = new Color (1f, 1f, 1f, 1f);
		this.SR.DOFade (0.7f, 0.2f);
	}

	protected override void OnHitOtherThings (Bullet bullet)
	{
		(this.Owner as BossPunk).ShieldOnHit (bullet.GetAtt ());
	}
}
