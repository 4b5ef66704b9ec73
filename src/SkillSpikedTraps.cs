/*
 * Fires each active Gun on this object or its children once at the light sector's aim point with
 * Att damage, then finishes at once. Guns is rebuilt on every run.
 */
using UnityEngine;

public class SkillSpikedTraps : Skill
{
	public int Att = 200;

	public Gun[] Guns;

	public int GetAtt()
	{
		return this.Att;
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
