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
		// Push distance grows with attack: 420 attack moves one unit, and a half-finished move
		// doubles a hit by 1.5.
		float num = bullet.GetAtt() / 420f;
		float num2 = 0f;
		if (this.GoBackTweener != null && this.GoBackTweener.IsActive())
		{
			num2 = 1f - this.GoBackTweener.ElapsedPercentage(true);
			this.GoBackTweener.Pause<Tweener>();
			if (num2 > 0f)
			{
				num = (1f + num2) * num;
			}
		}
		this.GoBackTweener = base.transform.DOLocalMoveY(base.transform.localPosition.y + num, 0.1f, false);
	}

	private DG.Tweening.Tweener GoBackTweener;
}
