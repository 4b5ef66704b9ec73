// Token: 0x0200001E RID: 30
public class TrapBullet : Bullet
{
	// Token: 0x060000A1 RID: 161 RVA: 0x00002FF0 File Offset: 0x000011F0
	protected override void Start()
	{
		base.Start();
		if (this.BForce != null)
		{
			// The trap's freeze time is read once in Start from TrapMasterLv1, so later level
			// changes do not reach existing traps.
			this.BForce.ResumeSec = MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.TrapMasterLv1.FrozeTime;
		}
	}

	// Token: 0x060000A2 RID: 162 RVA: 0x00003028 File Offset: 0x00001228
	public override void OnDead()
	{
		base.OnDead();
		// Every trap death plays the hit sound, whatever caused it.
		MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("SkillTrapHit", true);
	}
}
