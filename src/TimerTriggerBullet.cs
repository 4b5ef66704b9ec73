/// <summary>
/// Trigger bullet that, each time it is enabled, schedules Boom after GoBoomDuration; Boom kills
/// the bullet and fires its trigger guns.
/// </summary>
public class TimerTriggerBullet : TriggerBullet
{
	protected override void OnEnable()
	{
		base.OnEnable();
		base.Invoke("Boom", this.GoBoomDuration);
	}

	public void Boom()
	{
		this.OnDead();
		this.RunTrigger();
	}

	public float GoBoomDuration = 0.3f;
}
