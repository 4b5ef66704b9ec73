/*
 * Bullet that activates itself, resets, and then tweens its scale from ScaleBegin to ScaleEnd over
 * Duration with DOTween. When the tween completes it deactivates itself without going through
 * OnDead.
 */
using DG.Tweening;
using UnityEngine;

public class ScaleBullet : Bullet
{
	protected override void Awake()
	{
		base.Awake();
	}

	public void StartScale()
	{
		base.gameObject.SetActive(true);
		this.ReuseReset();
		base.transform.localScale = new Vector3(this.ScaleBegin, this.ScaleBegin, 1f);
		base.transform.DOScale(new Vector3(this.ScaleEnd, this.ScaleEnd, 1f), this.Duration).OnComplete(new TweenCallback(this.HideSelf));
	}

	public void HideSelf()
	{
		base.gameObject.SetActive(false);
	}

	public float ScaleBegin = 0.1f;

	public float ScaleEnd = 0.5f;

	public float Duration = 0.3f;
}
