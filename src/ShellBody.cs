/*
 * Handles an armour piece on an enemy that intercepts bullets, ignoring any named "ShellBullet".
 * Each bullet index is recorded, so a bullet affects the shell once until CleanHitBulletIdxList
 * clears the list. Armour-piercing bullets flash the sprite red and are passed to OwnerEnemy as
 * indirect hits; other bullets flash it grey and trigger the shell hit sound and effect.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;


public class ShellBody : MonoBehaviour
{
	protected void Awake()
	{
	}

	public void CleanHitBulletIdxList()
	{
		this._beHitBulletIdxes.Clear();
	}

	protected void OnHit(Bullet bullet)
	{
		// Recorded before any branch, so a piercing bullet cannot hit this shell a second time
		// either.
		this._beHitBulletIdxes.Add(bullet.Idx);
		if (bullet.CanPenetrateArmor)
		{
			if (this.SR != null)
			{
				this.SR.DOColor(Color.red, 0.1f).OnComplete(delegate
				{
					this.SR.color = Color.white;
				});
			}
			this.OwnerEnemy.OnBulletHitIndirectly(bullet);
			return;
		}
		if (this.SR != null)
		{
			this.SR.DOColor(Color.gray, 0.1f).OnComplete(delegate
			{
				this.SR.color = Color.white;
			});
		}
		MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("HitOnBodyShell", true);
		MonoSingleton<GamePlayCtrl>.Instance.FXCtrlObj.PlayEnemyShellOnHitFx(this, bullet);
	}

	protected void OnTriggerEnter2D(Collider2D collision)
	{
		Bullet bullet = collision.GetComponent<Bullet>();
		if (bullet != null)
		{
			if (bullet.name == "ShellBullet")
			{
				return;
			}
			if (!bullet.HasDead() && bullet.CanDamage)
			{
				// Linear scan of every recorded index; a bullet seen before returns without any
				// effect.
				if (this._beHitBulletIdxes.Count > 0)
				{
					for (int i = 0; i < this._beHitBulletIdxes.Count; i++)
					{
						if (bullet.Idx == this._beHitBulletIdxes[i])
						{
							return;
						}
					}
				}
				this.OnHit(bullet);
				bullet.OnBeHit(base.gameObject, 1, 99999);
				return;
			}
		}
	}

	public Enemy OwnerEnemy;

	public SpriteRenderer SR;

	protected List<int> _beHitBulletIdxes = new List<int>();
}
