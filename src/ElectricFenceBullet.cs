using UnityEngine;

// Token: 0x02000010 RID: 16
public class ElectricFenceBullet : Bullet
{
	// Token: 0x0600006C RID: 108 RVA: 0x00002B67 File Offset: 0x00000D67
	public float GetDuration()
	{
		// Fence length comes from the player's current ElectricFence skill, read when the fence
		// starts.
		return MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.ElectricFence.GetDuration();
	}

	// Token: 0x0600006D RID: 109 RVA: 0x00002B82 File Offset: 0x00000D82
	public void StopMask()
	{
		this.MaskGO.SetActive(false);
	}

	// Token: 0x0600006E RID: 110 RVA: 0x00002B90 File Offset: 0x00000D90
	public void StartFence()
	{
		base.ResumeCollider();
		this.SAnimator.PlayAnimByName("StartFence");
		// The fence dies once that duration has passed.
		base.Invoke("OnDead", this.GetDuration());
	}

	// Token: 0x040000F0 RID: 240
	public GameObject MaskGO;
}
