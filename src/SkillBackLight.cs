/// <summary>
/// Turns LightGO on for LightStayDuration seconds, after which OnSkillEffectFinish turns it off and
/// runs the base finish; BackLightBullet is shown and reset only while the player's
/// BackLightDamageLv1 ability is in use, and hidden otherwise.
/// </summary>
public class SkillBackLight : Skill
{
	public UnityEngine.GameObject LightGO;

	public float LightStayDuration = 8f;

	public Bullet BackLightBullet;

	public float GetLightStayDuration()
	{
		return this.LightStayDuration;
	}

	public override void RunSkillEffect()
	{
		this.LightGO.SetActive(true);
		base.Invoke("OnSkillEffectFinish", this.GetLightStayDuration());
		if (MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.BackLightDamageLv1.IsUsing())
		{
			this.BackLightBullet.gameObject.SetActive(true);
			this.BackLightBullet.ReuseReset();
		}
		else
		{
			this.BackLightBullet.gameObject.SetActive(false);
		}
	}

	public override void OnSkillEffectFinish()
	{
		this.LightGO.SetActive(false);
		base.OnSkillEffectFinish();
	}
}
