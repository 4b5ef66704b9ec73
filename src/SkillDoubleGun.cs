/*
 * Clones the player's backpack gun under this skill for Duration seconds, aims it at the light
 * sector's shoot-at point, fires it if the player is shooting and locks the switch button;
 * finishing stops and destroys the clone and unlocks the button.
 */
using UnityEngine;

public class SkillDoubleGun : Skill
{
	public float Duration = 3f;

	public Gun CopyGun;

	public float GetDuration()
	{
		return this.Duration;
	}

	public override void RunSkillEffect()
	{
		Gun backpackGun = MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.GetBackpackGun();
		// Without a backpack gun the skill finishes at once, and that path still re-enables the
		// switch button.
		if (backpackGun == null)
		{
			this.OnSkillEffectFinish();
			return;
		}
		GameObject gunObject = UnityEngine.Object.Instantiate<GameObject>(backpackGun.gameObject, base.transform);
		gunObject.SetActive(true);
		gunObject.name = MonoSingleton<GamePlayCtrl>.Instance.Player.CurrGun.name;
		this.CopyGun = gunObject.GetComponent<Gun>();
		this.CopyGun.ShootTarget = MonoSingleton<GamePlayCtrl>.Instance.LightSector.ShootAtPoint;
		this.CopyGun.TheLight = null;
		if (MonoSingleton<GamePlayCtrl>.Instance.Player.State == GuardPlayer.EState.Shooting)
		{
			this.CopyGun.Fire();
		}
		MonoSingleton<UICanvas>.Instance.PanelGamePlay.SwitchBtn.DisableButton();
		base.Invoke("OnSkillEffectFinish", this.GetDuration());
	}

	public override void OnSkillEffectFinish()
	{
		if (this.CopyGun != null)
		{
			this.CopyGun.StopFire();
			UnityEngine.Object.Destroy(this.CopyGun.gameObject);
		}
		MonoSingleton<UICanvas>.Instance.PanelGamePlay.SwitchBtn.EnableButton();
		base.OnSkillEffectFinish();
	}
}
