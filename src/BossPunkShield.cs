/*
 * A shield enemy that tints redder as it loses HP and, once the HP it has lost reaches ReboundHP,
 * switches a single time into a rebound state that enables its rebound bullet. OnEnable resets HP,
 * state, bullet and tint, so each reactivation starts a fresh shield.
 */
using UnityEngine;
using DG.Tweening;

public class BossPunkShield : Enemy
{
	public enum EAct
	{
		Shield,
		Rebound
	}

	public EAct Act;
	public int ReboundHP = 800;
	public EnemyBullet ReboundBullet;

	public void OnEnable()
	{
		this._hpCurrent = HPMax;
		this.Act = EAct.Shield;
		this.ReboundBullet.gameObject.SetActive(false);
		this.SR.color = new Color (1f, 1f, 1f, 1f);
	}

	protected override void OnHit (Bullet bullet, Collider2D collision, bool DoOnHitPESE = true, bool useHitPercent = false, float hitPercent = 1, bool cancelRecordBullet = false)
	{
		bullet.IsCritical = false;
		// Whatever the caller passed, hits are never critical, hit effects are off and no hit
		// percentage is used.
		base.OnHit (bullet, collision, false, false, hitPercent, cancelRecordBullet);

		int loseHP = HPMax - this._hpCurrent;
		// Example: HPMax 1000, HP 600 and ReboundHP 800 give 400 / 800 = 0.5 and a tint of (1,
		// 0.5, 0.5); past 800 lost, the clamp holds full red.
		float alphaPercent = (float)loseHP / this.ReboundHP;
		if (alphaPercent > 1f) {
			alphaPercent = 1f;
		}
		this.SR.color = new Color (1f, 1f - alphaPercent, 1f - alphaPercent, 1f);
		if (loseHP >= this.ReboundHP) {
			this.DoRebound ();
		}
	}

	public void DoRebound()
	{
		if (this.Act != EAct.Shield) {
			return;
		}
		this.Act = EAct.Rebound;
		this.ReboundBullet.gameObject.SetActive (true);
	}

	public void HideMe()
	{
		this.gameObject.SetActive (false);
	}
}
