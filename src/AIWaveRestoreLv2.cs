/// <summary>
/// Exposes the player's WaveRestoreLv2 ability, labelled with its RestoreRate as "( N%  )".
/// AIWaveRestoreLv1's upgrade effect raises that rate by 2 for each up level above 1.
/// </summary>
public class AIWaveRestoreLv2 : AbilityItem
{
    public override string GetName()
    {
        return "ai_wave_restore_lv2";
    }

    public override string GetDescribe()
    {
        return "itemdesc_ai_wave_restore_lv2";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Abilities/WaveRestore";
    }

    public override Ability GetAbility()
    {
        return GamePlayCtrl.Instance.Player.AbilityPacakge.WaveRestoreLv2;
    }

    public override string GetExplanation()
    {
        return "( " + GamePlayCtrl.Instance.Player.AbilityPacakge.WaveRestoreLv2.RestoreRate + "%  )";
    }
}
