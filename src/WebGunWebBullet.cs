// Token: 0x02000020 RID: 32
public class WebGunWebBullet : Bullet
{
	// Token: 0x060000A8 RID: 168 RVA: 0x000031CA File Offset: 0x000013CA
	public float GetWebDuration()
	{
		return MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.WebGun.GetWebDuration();
	}

	// Token: 0x060000A9 RID: 169 RVA: 0x000031E5 File Offset: 0x000013E5
	public float GetHoldDuration()
	{
		return MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.WebGun.GetHoldDuration();
	}

	// Token: 0x060000AA RID: 170 RVA: 0x00003200 File Offset: 0x00001400
	public void StartWebOpen()
	{
		base.ResumeCollider();
		// How long a caught enemy is held comes from the WebGun skill each time a web opens.
		this.BForce.ResumeSec = this.GetHoldDuration();
		this.SAnimator.PlayAnimByName("WebOpen");
		base.Invoke("OnDead", this.GetWebDuration());
	}
}
