/*
 * Turns one trigger pull into a burst: it plays the optional full-auto sound once, then schedules
 * BurstCnt base shots BurstInterval seconds apart.
 */
using UnityEngine;

public class AssaultRifleGun : Gun {

	public int BurstCnt = 3;
	public float BurstInterval = 0.06f; //连发时，子弹射出的间隔

	//突击步枪的特殊全自动声音
	public string AssaultFullSound = null;

	public override void ShootBullet(){
		if( !string.IsNullOrEmpty(AssaultFullSound) ){
			MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayGunShotSound( AssaultFullSound, false );
		}
		for (int i = 0; i < BurstCnt; ++i)
		{
			// Invoke finds the method by its name string, so renaming BaseShootBullet breaks the
			// burst. With the defaults, shots fire at 0, 0.06 and 0.12 s.
			Invoke( "BaseShootBullet", BurstInterval*i );
		}
	}

	public void BaseShootBullet(){
		base.ShootBullet();
	}
}
