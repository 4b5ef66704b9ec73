using UnityEngine;

// Token: 0x0200000F RID: 15
public class DrillBullet : Bullet
{
	// Token: 0x06000066 RID: 102 RVA: 0x00002A54 File Offset: 0x00000C54
	public override void OnDead()
	{
		// This copies the base death steps but only deactivates the object. It is never handed
		// back to the pool.
		if (this._movement != null)
		{
			this._movement.VelocityValue = 0f;
			this._movement.Runable = false;
		}
		if (this._collider != null)
		{
			this._collider.enabled = false;
		}
		if (this.PS != null)
		{
			this.PS.Clear(true);
			this.PS.Stop(true);
		}
		base.gameObject.SetActive(false);
	}

	// Token: 0x06000067 RID: 103 RVA: 0x00002AD0 File Offset: 0x00000CD0
	public void StartDrill()
	{
		this.SAnimator.PlayAnimByName("Drill");
		base.ResumeCollider();
		// While FastShooting runs, drilling lasts longer. With 0.6 s and an addition of 0.5 it
		// lasts 0.9 s.
		if (MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.FastShooting.State == Skill.EState.Running)
		{
			base.Invoke("StopDrill", this.DrillDuration * (1f + MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.FastShooting.GetRuntimeAdditionPercent()));
			return;
		}
		base.Invoke("StopDrill", this.DrillDuration);
	}

	// Token: 0x06000068 RID: 104 RVA: 0x00002B40 File Offset: 0x00000D40
	public void StopDrill()
	{
		this.StopCollider();
		this.SAnimator.PlayAnimByName("GoBack");
	}

	// Token: 0x06000069 RID: 105 RVA: 0x00002B58 File Offset: 0x00000D58
	public override void ReuseReset()
	{
		base.ReuseReset();
		// Reused drills stay harmless until StartDrill turns the collider on.
		this.StopCollider();
	}

	// Token: 0x040000E8 RID: 232
	public float DrillDuration = 0.6f;
}
