/// <summary>
/// Shows TheGun, aims it at the light sector's shoot-at point, gives it this skill's Att and fires;
/// a fixed 0.2 s later it stops firing, hides the gun and runs the base finish.
/// </summary>
public class SkillElectricFence : Skill
{
	public Gun TheGun;

	public float Duration = 3f;

	public int Att;

	public int GetAtt()
	{
		return this.Att;
	}

	public float GetDuration()
	{
		return this.Duration;
	}

	public override void RunSkillEffect()
	{
		this.TheGun.gameObject.SetActive(true);
		this.TheGun.ShootTarget = MonoSingleton<GamePlayCtrl>.Instance.LightSector.ShootAtPoint;
		this.TheGun.Att = this.GetAtt();
		this.TheGun.Fire();
		base.Invoke("OnSkillEffectFinish", 0.2f);
	}

	public override void OnSkillEffectFinish()
	{
		this.TheGun.StopFire();
		this.TheGun.gameObject.SetActive(false);
		base.OnSkillEffectFinish();
	}
}
