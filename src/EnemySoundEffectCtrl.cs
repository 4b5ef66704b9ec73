/// <summary>
/// Chooses one hit sound for a bullet striking an enemy or one of its body parts and plays it
/// through the shared sound-effect player, testing cases in a fixed priority order so each call
/// plays exactly one sound.
/// </summary>
public class EnemySoundEffectCtrl
{
	/// <summary>
	/// A dead enemy's sound beats the bullet's own sound, which beats the skin type; a skin that is
	/// not Glass, Metal or Shell falls through to flesh.
	/// </summary>
	public static void PlayOnHitSound(Enemy enemy, Bullet bullet)
	{
		if (enemy.HasDead())
		{
			MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("HitToDie", true);
			return;
		}
		if (!string.IsNullOrEmpty(bullet.HitSoundEffectName))
		{
			MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect(bullet.HitSoundEffectName, true);
			return;
		}
		if (enemy.SkinType == Enemy.ESkinType.Glass)
		{
			MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("HitOnGlass", true);
			return;
		}
		if (enemy.SkinType == Enemy.ESkinType.Metal)
		{
			MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("HitOnMetal", true);
			return;
		}
		if (enemy.SkinType == Enemy.ESkinType.Shell)
		{
			MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("HitOnBodyShell", true);
			return;
		}
		MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("HitOnBodyFlesh", true);
	}

	/// <summary>
	/// There is no death check and no Shell case here, so a Shell body part plays the flesh sound.
	/// </summary>
	public static void PlayOnBodyHitSound(EnemyBodyPart bodyPart, Bullet bullet)
	{
		if (!string.IsNullOrEmpty(bullet.HitSoundEffectName))
		{
			MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect(bullet.HitSoundEffectName, true);
			return;
		}
		if (bodyPart.BodyPartSkinType == Enemy.ESkinType.Glass)
		{
			MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("HitOnGlass", true);
			return;
		}
		if (bodyPart.BodyPartSkinType == Enemy.ESkinType.Metal)
		{
			MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("HitOnMetal", true);
			return;
		}
		MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("HitOnBodyFlesh", true);
	}
}
