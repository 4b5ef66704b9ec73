using UnityEngine;

// Token: 0x02000013 RID: 19
public class LaserCannonBullet : Bullet
{
	// Token: 0x06000075 RID: 117 RVA: 0x00002C63 File Offset: 0x00000E63
	public float GetBiuBiuDuration()
	{
		// Beam length is read from the LaserCannon skill each time it fires.
		return MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.LaserCannon.BulletDuration;
	}

	// Token: 0x06000076 RID: 118 RVA: 0x00002C7E File Offset: 0x00000E7E
	public void StartBiuBiu()
	{
		this.SAnimator.PlayAnimByName("BiuBiu");
		base.Invoke("EndBiuBiu", this.GetBiuBiuDuration());
	}

	// Token: 0x06000077 RID: 119 RVA: 0x00002CA1 File Offset: 0x00000EA1
	public void EndBiuBiu()
	{
		// The beam stops dealing damage as soon as its end animation begins.
		this.StopCollider();
		this.SAnimator.PlayAnimByName("EndBiuBiu");
	}
}
