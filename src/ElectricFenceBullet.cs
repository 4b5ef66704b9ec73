/*
 * Fence bullet: StartFence turns the collider on, plays the start animation and schedules OnDead
 * after the ElectricFence skill's duration; StopMask hides the mask object.
 */
using UnityEngine;

public class ElectricFenceBullet : Bullet
{
	public float GetDuration()
	{
		return MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.ElectricFence.GetDuration();
	}

	public void StopMask()
	{
		this.MaskGO.SetActive(false);
	}

	public void StartFence()
	{
		base.ResumeCollider();
		this.SAnimator.PlayAnimByName("StartFence");
		base.Invoke("OnDead", this.GetDuration());
	}

	public GameObject MaskGO;
}
