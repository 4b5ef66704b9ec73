/*
 * Lightning ball with two states. It starts small, and the first hit it survives turns it big: a
 * larger collider, the big visual, a new speed and a scheduled death. Start and ReuseReset both
 * return it to the small state, so every pooled reuse begins small.
 */
using UnityEngine;

public class LightningBallBullet : Bullet
{
	protected override void Start()
	{
		base.Start();
		this.ResetToSmall();
	}

	public void ResetToSmall()
	{
		this.CircleCollider.radius = this.SmallCircleColliderSize;
		this.SmallOneGO.SetActive(true);
		this.BigOneGO.SetActive(false);
		this.ActionState = LightningBallBullet.EActionState.Small;
	}

	public override void OnBeHitNotDead()
	{
		// Only the first non-fatal hit makes the ball grow; later hits while it is big change
		// nothing here.
		if (this.ActionState == LightningBallBullet.EActionState.Small)
		{
			this.ActionState = LightningBallBullet.EActionState.Big;
			this.CircleCollider.radius = this.BigCircleColliderSize;
			this.SmallOneGO.SetActive(false);
			this.BigOneGO.SetActive(true);
			// With the default BigStateVelocity of 0.2, the big ball barely moves.
			this._movement.VelocityValue = this.BigStateVelocity;
			// With the default BigToDeadDuration, the big ball dies 1.5 seconds after growing.
			base.Invoke("OnDead", this.BigToDeadDuration);
			MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("SkillLightningBallBig", false);
		}
	}

	public override void ReuseReset()
	{
		base.ReuseReset();
		this.ResetToSmall();
	}

	public GameObject SmallOneGO;

	public GameObject BigOneGO;

	public CircleCollider2D CircleCollider;

	public LightningBallBullet.EActionState ActionState;

	public float SmallCircleColliderSize = 0.27f;

	public float BigCircleColliderSize = 1.55f;

	public float BigStateVelocity = 0.2f;

	public float BigToDeadDuration = 1.5f;

	public enum EActionState
	{
		Small,
		Big
	}
}
