using UnityEngine;

// Token: 0x02000014 RID: 20
public class LightningBallBullet : Bullet
{
	// Token: 0x0600007A RID: 122 RVA: 0x00002D59 File Offset: 0x00000F59
	protected override void Start()
	{
		base.Start();
		// Every new ball starts small.
		this.ResetToSmall();
	}

	// Token: 0x0600007B RID: 123 RVA: 0x00002D67 File Offset: 0x00000F67
	public void ResetToSmall()
	{
		this.CircleCollider.radius = this.SmallCircleColliderSize;
		this.SmallOneGO.SetActive(true);
		this.BigOneGO.SetActive(false);
		this.ActionState = LightningBallBullet.EActionState.Small;
	}

	// Token: 0x0600007C RID: 124 RVA: 0x00002D9C File Offset: 0x00000F9C
	public override void OnBeHitNotDead()
	{
		// Only the first hit the ball survives makes it big. Later surviving hits change nothing,
		// because the state is already Big.
		if (this.ActionState == LightningBallBullet.EActionState.Small)
		{
			this.ActionState = LightningBallBullet.EActionState.Big;
			this.CircleCollider.radius = this.BigCircleColliderSize;
			this.SmallOneGO.SetActive(false);
			this.BigOneGO.SetActive(true);
			// Once big, the ball slows to BigStateVelocity, grows its hit radius from 0.27 to 1.55
			// with the defaults, and dies after BigToDeadDuration.
			this._movement.VelocityValue = this.BigStateVelocity;
			base.Invoke("OnDead", this.BigToDeadDuration);
			MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("SkillLightningBallBig", false);
		}
	}

	// Token: 0x0600007D RID: 125 RVA: 0x00002E19 File Offset: 0x00001019
	public override void ReuseReset()
	{
		base.ReuseReset();
		// Reuse returns the ball to small so a big state never carries over into the next shot.
		this.ResetToSmall();
	}

	// Token: 0x04000107 RID: 263
	public GameObject SmallOneGO;

	// Token: 0x04000108 RID: 264
	public GameObject BigOneGO;

	// Token: 0x04000109 RID: 265
	public CircleCollider2D CircleCollider;

	// Token: 0x0400010A RID: 266
	public LightningBallBullet.EActionState ActionState;

	// Token: 0x0400010B RID: 267
	public float SmallCircleColliderSize = 0.27f;

	// Token: 0x0400010C RID: 268
	public float BigCircleColliderSize = 1.55f;

	// Token: 0x0400010D RID: 269
	public float BigStateVelocity = 0.2f;

	// Token: 0x0400010E RID: 270
	public float BigToDeadDuration = 1.5f;

	// Token: 0x02000015 RID: 21
	public enum EActionState
	{
		// Token: 0x04000110 RID: 272
		Small,
		// Token: 0x04000111 RID: 273
		Big
	}
}
