/*
 * Fires each active Gun under GunParent once with this skill's attack and finishes at once. It
 * then turns the parent 15 degrees, and that rotation carries over to the next use.
 */
using UnityEngine;

public class SkillLandMineCircle : Skill
{
	public int Att = 420;

	public Transform GunParent;

	public Gun[] Guns;

	public int GetAtt()
	{
		return this.Att;
	}

	public Transform GetGunParent()
	{
		return this.GunParent;
	}

	public override void RunSkillEffect()
	{
		this.Guns = this.GetGunParent().GetComponentsInChildren<Gun>();
		if (this.Guns != null)
		{
			for (int i = 0; i < this.Guns.Length; i++)
			{
				this.Guns[i].Att = this.GetAtt();
				this.Guns[i].LimitStopBulletCnt = 1;
				this.Guns[i].Fire();
			}
		}
		this.GunParent.Rotate(new Vector3(0f, 0f, 15f));
		this.OnSkillEffectFinish();
	}
}
