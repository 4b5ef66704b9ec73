/*
 * Makes each hit push the enemy up its local Y axis by bullet attack / 420 over 0.1 s, so an
 * attack of 840 moves it 2 units. Hits from bullets named "ShellBullet" are ignored.
 */
using DG.Tweening;
using UnityEngine;


public class WallPusher : Enemy
{
	protected override void OnHitNotDieDo(Bullet bullet)
	{
		if (bullet.name == "ShellBullet")
		{
			return;
		}
		float pushDistance = bullet.GetAtt() / 420f;
		float remaining = 0f;
		if (this.GoBackTweener != null && this.GoBackTweener.IsActive())
		{
			// An unfinished earlier push is paused and its remaining fraction is added to the new
			// one, so a push half done makes this one 1.5 times longer.
			remaining = 1f - this.GoBackTweener.ElapsedPercentage(true);
			this.GoBackTweener.Pause<Tweener>();
			if (remaining > 0f)
			{
				pushDistance = (1f + remaining) * pushDistance;
			}
		}
		this.GoBackTweener = base.transform.DOLocalMoveY(base.transform.localPosition.y + pushDistance, 0.1f, false);
	}

	private DG.Tweening.Tweener GoBackTweener;
}
