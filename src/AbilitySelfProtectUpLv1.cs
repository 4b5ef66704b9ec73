/*
 * Using it only runs the base behavior. RunSecondWave calls UseSkill on CopySkill, which must be
 * assigned first.
 */
using UnityEngine;

public class AbilitySelfProtectUpLv1 : Ability {

    public SkillSelfProtect CopySkill;

    public override void UseAbility()
    {
        base.UseAbility();
    }

    public void RunSecondWave()
    {
        CopySkill.UseSkill();
    }
}
