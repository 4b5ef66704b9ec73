/*
 * Fires four machine guns at once, each limited to 36 shots at 50 attack. Each gun turns 15
 * degrees on every OnBulletShotEvt, so its stream sweeps around. Awake wires these per-shot
 * rotations and ties the skill's finish to gun 1 stopping.
 */
using UnityEngine;
using UnityEngine.Events;

public class SkillRotateMachineGun : Skill
{
	public Gun SkillMachineGun1;

	public Gun SkillMachineGun2;

	public Gun SkillMachineGun3;

	public Gun SkillMachineGun4;

	public int GetAtt()
	{
		return 50;
	}

	public int GetFireCount()
	{
		return 36;
	}

	public void Awake()
	{
		this.SkillMachineGun1.OnBulletShotEvt = new UnityAction(this.RotateGun1);
		// Only gun 1 reports the finish; the other three have the same shot limit and start in the
		// same call.
		this.SkillMachineGun1.OnStopFireEvt = new UnityAction(this.OnSkillEffectFinish);
		this.SkillMachineGun2.OnBulletShotEvt = new UnityAction(this.RotateGun2);
		this.SkillMachineGun3.OnBulletShotEvt = new UnityAction(this.RotateGun3);
		this.SkillMachineGun4.OnBulletShotEvt = new UnityAction(this.RotateGun4);
	}

	protected void RotateGun1()
	{
		this.SkillMachineGun1.transform.Rotate(new Vector3(0f, 0f, -15f));
	}

	protected void RotateGun2()
	{
		this.SkillMachineGun2.transform.Rotate(new Vector3(0f, 0f, 15f));
	}

	protected void RotateGun3()
	{
		this.SkillMachineGun3.transform.Rotate(new Vector3(0f, 0f, -15f));
	}

	protected void RotateGun4()
	{
		this.SkillMachineGun4.transform.Rotate(new Vector3(0f, 0f, 15f));
	}

	public override void RunSkillEffect()
	{
		this.SkillMachineGun1.Att = this.GetAtt();
		this.SkillMachineGun1.LimitStopBulletCnt = this.GetFireCount();
		// Guns 1 and 2 start at 0 degrees and turn in opposite directions, as do guns 3 and 4 from
		// 180 degrees, so the streams sweep in mirrored pairs.
		this.SkillMachineGun1.transform.eulerAngles = Vector3.zero;
		this.SkillMachineGun1.Fire();
		this.SkillMachineGun2.Att = this.GetAtt();
		this.SkillMachineGun2.LimitStopBulletCnt = this.GetFireCount();
		this.SkillMachineGun2.transform.eulerAngles = Vector3.zero;
		this.SkillMachineGun2.Fire();
		this.SkillMachineGun3.Att = this.GetAtt();
		this.SkillMachineGun3.LimitStopBulletCnt = this.GetFireCount();
		this.SkillMachineGun3.transform.eulerAngles = new Vector3(0f, 0f, 180f);
		this.SkillMachineGun3.Fire();
		this.SkillMachineGun4.Att = this.GetAtt();
		this.SkillMachineGun4.LimitStopBulletCnt = this.GetFireCount();
		this.SkillMachineGun4.transform.eulerAngles = new Vector3(0f, 0f, 180f);
		this.SkillMachineGun4.Fire();
	}
}
