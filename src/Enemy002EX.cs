/*
 * Speeds up an enemy on a hit it survives: the first such hit sets its Movement velocity to
 * OnHitVel, and once the velocity falls to ReduceAtLeastKeepV or below it returns to Normal, so a
 * later hit can boost it again.
 */
using UnityEngine;

public class Enemy002EX : Enemy
{
	public enum EActState
	{
		Normal,
		Run
	}

	public Movement TheMov;
	public EActState ActState = EActState.Normal;

	public float OnHitVel = 0.4f;
	protected override void OnHitNotDieDo(Bullet bullet)
	{
		if (ActState == EActState.Normal)
		{
			ActState = EActState.Run;
			TheMov.VelocityValue = OnHitVel;
		}
	}

	protected override void OtherInUpdate()
	{
		if (TheMov.VelocityValue <= TheMov.ReduceAtLeastKeepV)
		{
			ActState = EActState.Normal;
		}
	}
}
