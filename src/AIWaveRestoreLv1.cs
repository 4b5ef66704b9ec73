/// <summary>
/// Exposes the player's WaveRestoreLv1 ability, labelled with its RestoreRate followed by a percent
/// sign. RunUpgradedEffect adds GetUpLevel() - 1 to the Lv1 rate and twice that to the Lv2 rate, so
/// up level 4 adds 3 and 6. The unlock price is fixed at 0.
/// </summary>
public class AIWaveRestoreLv1 : AbilityItem
{
    public override string GetName()
    {
        return "ai_wave_restore_lv1";
    }

    public override string GetDescribe()
    {
        return "itemdesc_ai_wave_restore_lv1";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Abilities/WaveRestore";
    }

    public override Ability GetAbility()
    {
        return GamePlayCtrl.Instance.Player.AbilityPacakge.WaveRestoreLv1;
    }

    public override string GetExplanation()
    {
        return "( " + GamePlayCtrl.Instance.Player.AbilityPacakge.WaveRestoreLv1.RestoreRate + "%  )";
    }

    public override string GetUpLevelKey()
    {
        return "UP_WaveRestore";
    }

    public override string GetUpgradeDesc()
    {
        return "up_ai_wave_restore";
    }

    public override void RunUpgradedEffect()
    {
        GamePlayCtrl.Instance.Player.AbilityPacakge.WaveRestoreLv1.RestoreRate += (GetUpLevel() - 1);
        GamePlayCtrl.Instance.Player.AbilityPacakge.WaveRestoreLv2.RestoreRate += (GetUpLevel() - 1) * 2;
    }

    public override int GetUnlockPrice()
    {
        return 0;
    }
}
