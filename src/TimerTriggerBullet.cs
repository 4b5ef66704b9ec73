// Token: 0x0200001D RID: 29
public class TimerTriggerBullet : TriggerBullet
{
	// Token: 0x0600009D RID: 157 RVA: 0x00002FC9 File Offset: 0x000011C9
	protected override void OnEnable()
	{
		base.OnEnable();
		// Each enable schedules a burst GoBoomDuration later, 0.3 s by default.
		base.Invoke("Boom", this.GoBoomDuration);
	}

	// Token: 0x0600009E RID: 158 RVA: 0x00002FE2 File Offset: 0x000011E2
	public void Boom()
	{
		this.OnDead();
		// The bullet dies first and then fires its trigger guns from its current position.
		this.RunTrigger();
	}

	// Token: 0x04000120 RID: 288
	public float GoBoomDuration = 0.3f;
}
