/// <summary>
/// Web bullet: StartWebOpen turns its collider on and sets BulletForce.ResumeSec to the WebGun
/// skill's hold duration. It then plays the opening animation and schedules OnDead after the
/// skill's web duration.
/// </summary>
public class WebGunWebBullet : Bullet
{
	public float GetWebDuration()
	{
		return MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.WebGun.GetWebDuration();
	}

	public float GetHoldDuration()
	{
		return MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.WebGun.GetHoldDuration();
	}

	public void StartWebOpen()
	{
		base.ResumeCollider();
		this.BForce.ResumeSec = this.GetHoldDuration();
		this.SAnimator.PlayAnimByName("WebOpen");
		base.Invoke("OnDead", this.GetWebDuration());
	}
}
