/*
 * Bullet that dies when its SpriteSliceRunner finishes: Awake connects the runner's finish
 * callback to OnDead.
 */
using UnityEngine;
using UnityEngine.Events;

public class FadeoutBullet : Bullet
{
	protected override void Awake()
	{
		base.Awake();
		if (this.SSR == null)
		{
			this.SSR = base.GetComponent<SpriteSliceRunner>();
		}
		if (this.SSR != null)
		{
			// Assigning the callback replaces any callback already set on the runner.
			this.SSR.OnRunFinish = new UnityAction(this.OnDead);
		}
	}

	public SpriteSliceRunner SSR;
}
