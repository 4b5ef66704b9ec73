/*
 * Gives each spawned paper man a random spin. Its wrapper's Rotater starts at up to 1.5 in a
 * random direction and eases by 0.01 per frame toward 10% to 50% of that start speed. A separate
 * SRRt rotater slowly turns the sprite in its own random direction, and one of two animation
 * styles is picked at random.
 */
using System;
using UnityEngine;


public class SekiroPaperMan : Enemy
{
	protected override void Start()
	{
		base.Start();
		this._dir = 1f;
		if (RandomUtil.RandomBool())
		{
			this._dir = -1f;
		}
		float startSpeed = UnityEngine.Random.Range(0f, 1.5f);
		this._rt = this._wrap.GetComponent<Rotater>();
		if (this._rt != null)
		{
			this._rt.State = Rotater.EState.Running;
			this._rt.Speed = startSpeed * this._dir;
			this._endSpeed = this._rt.Speed * UnityEngine.Random.Range(0.1f, 0.5f);
		}
		if (RandomUtil.RandomBool())
		{
			this.SAnimator.PlayAnimByName("VStyle");
		}
		else
		{
			this.SAnimator.PlayAnimByName("HStyle");
		}
		float spriteDir = 1f;
		if (RandomUtil.RandomBool())
		{
			spriteDir = -1f;
		}
		this.SRRt.Speed = spriteDir * UnityEngine.Random.Range(0.1f, 0.4f);
	}

	protected override void OtherInUpdate()
	{
		if (this._rt != null)
		{
			if (this._dir > 0f)
			{
				if (this._rt.Speed > this._endSpeed)
				{
					this._rt.Speed -= 0.01f;
				}
			}
			else if (this._rt.Speed < this._endSpeed)
			{
				this._rt.Speed += 0.01f;
			}
		}
	}

	private float _endSpeed;

	private Rotater _rt;

	private float _dir;

	public Rotater SRRt;
}
