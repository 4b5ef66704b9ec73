/// <summary>
/// Trap bullet that copies the trap ability's freeze time into BulletForce.ResumeSec on Start, and
/// plays a trap-hit sound whenever it dies.
/// </summary>
public class TrapBullet : Bullet
{
	protected override void Start()
	{
		base.Start();
		if (this.BForce != null)
		{
			this.BForce.ResumeSec = MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.TrapMasterLv1.FrozeTime;
		}
	}

	public override void OnDead()
	{
		base.OnDead();
		MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("SkillTrapHit", true);
	}
}
