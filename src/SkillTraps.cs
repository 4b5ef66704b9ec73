/*
 * Fires each active Gun on this object or its children once at the light sector's aim point with
 * Att damage, then finishes at once. FrozeTime is read only through GetFrozeTime.
 */
using UnityEngine;

public class SkillTraps : Skill
{
	public int Att = 250;

	public float FrozeTime = 1.5f;

	public Gun[] Guns;

	public int GetAtt()
	{
		return this.Att;
	}

	public float GetFrozeTime()
	{
		return this.FrozeTime;
	}

	public override void RunSkillEffect()
	{
		this.Guns = base.GetComponentsInChildren<Gun>();
		if (this.Guns != null)
		{
			for (int i = 0; i < this.Guns.Length; i++)
			{
				this.Guns[i].ShootTarget = MonoSingleton<GamePlayCtrl>.Instance.LightSector.ShootAtPoint;
				this.Guns[i].Att = this.GetAtt();
				this.Guns[i].LimitStopBulletCnt = 1;
				this.Guns[i].Fire();
			}
		}
		this.OnSkillEffectFinish();
	}
}
