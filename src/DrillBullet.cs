/*
 * Drill bullet that is reused in place rather than pooled: its OnDead stops movement, collision
 * and particles, then only deactivates the object. ReuseReset leaves the collider off, StartDrill
 * turns it on and schedules StopDrill, and StopDrill turns it off again and plays the return
 * animation.
 */
using UnityEngine;

public class DrillBullet : Bullet
{
	public override void OnDead()
	{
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

	public void StartDrill()
	{
		this.SAnimator.PlayAnimByName("Drill");
		base.ResumeCollider();
		if (MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.FastShooting.State == Skill.EState.Running)
		{
			// While FastShooting is running, the drill lasts longer; for example, 0.6 seconds with
			// an addition of 0.5 gives 0.9 seconds.
			base.Invoke("StopDrill", this.DrillDuration * (1f + MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.FastShooting.GetRuntimeAdditionPercent()));
			return;
		}
		base.Invoke("StopDrill", this.DrillDuration);
	}

	public void StopDrill()
	{
		this.StopCollider();
		this.SAnimator.PlayAnimByName("GoBack");
	}

	public override void ReuseReset()
	{
		base.ReuseReset();
		this.StopCollider();
	}

	public float DrillDuration = 0.6f;
}
