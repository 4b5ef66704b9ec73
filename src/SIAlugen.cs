/// <summary>
/// Item for the Alugen skill, read from the player's SkillPackage on the GamePlayCtrl singleton,
/// with its own name, description and upgrade text keys.
/// </summary>
public class SIAlugen : SkillItem
{
    public override string GetName()
    {
        return "sk_alugen";
    }

    public override string GetDescribe()
    {
        return "itemdesc_sk_alugen";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Skills/alugen";
    }

    public override Skill GetSkill()
    {
        return MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Alugen;
    }

    public override string GetUpgradeDesc()
    {
        return "up_sk_alugen";
    }

    public override void RunUpgradedEffect()
    {
        // Each level past the first cuts one second from CDTimeSec, so level 3 takes 2 seconds
        // off; -= stacks on each call.
        MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Alugen.CDTimeSec -= (this.GetUpLevel() - 1) * 1f;
    }
}
