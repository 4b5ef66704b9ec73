/// <summary>
/// Bullet that lives a fixed number of Update frames. Awake sets a counter to FrameCount, each
/// Update lowers it by one, and the bullet dies once it drops below zero. With FrameCount 1, the
/// counter reaches 0 on the first Update and -1 on the second, which triggers OnDead.
/// </summary>
public class NFrameBullet : Bullet
{
	protected override void Awake()
	{
		base.Awake();
		this._leftFrameCount = this.FrameCount;
	}

	protected override void Update()
	{
		base.Update();
		this._leftFrameCount--;
		if (this._leftFrameCount < 0)
		{
			this.OnDead();
		}
	}

	public int FrameCount = 1;

	protected int _leftFrameCount;
}
