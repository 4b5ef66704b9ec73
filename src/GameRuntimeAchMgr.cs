/// <summary>
/// Counts each round's statistic increments toward the achievements, saves the ones reached and
/// shows a tip for each.
/// </summary>
public class GameRuntimeAchMgr
{
    /// <summary>
    /// One achievement for each statistic a round counts as an event (goal 1), and for the running
    /// totals that also have a platform stat key.
    /// </summary>
    public static readonly GameAchievementBase[] AllAchs = new GameAchievementBase[]
    {
        new GameAchievementBase("pass_tutorial", GameStatistic.EItem.PassTutorialCnt, 1),
        new GameAchievementBase("pass_easy_lv4", GameStatistic.EItem.NLv4PassCnt, 1),
        new GameAchievementBase("pass_easy_lv8", GameStatistic.EItem.NLv8PassCnt, 1),
        new GameAchievementBase("pass_easy_all", GameStatistic.EItem.NLvAllPassCnt, 1),
        new GameAchievementBase("pass_normal", GameStatistic.EItem.PassNormalCnt, 1),
        new GameAchievementBase("pass_hard", GameStatistic.EItem.PassHardCnt, 1),
        new GameAchievementBase("kill_lizard", GameStatistic.EItem.BossLizardNormalKillCnt, 1),
        new GameAchievementBase("kill_wolfking", GameStatistic.EItem.BossWolfKingNormalKillCnt, 1),
        new GameAchievementBase("kill_millipede", GameStatistic.EItem.BossMillipedeNormalKillCnt, 1),
        new GameAchievementBase("kill_punk", GameStatistic.EItem.BossPunkNormalKillCnt, 1),
        new GameAchievementBase("kill_lizard_hard", GameStatistic.EItem.BossLizardHardKillCnt, 1),
        new GameAchievementBase("kill_wolfking_hard", GameStatistic.EItem.BossWolfKingHardKillCnt, 1),
        new GameAchievementBase("kill_millipede_hard", GameStatistic.EItem.BossMillipedeHardKillCnt, 1),
        new GameAchievementBase("kill_punk_hard", GameStatistic.EItem.BossPunkHardKillCnt, 1),
        new GameAchievementBase("kill_chaos_hard", GameStatistic.EItem.BossChaosHardKillCnt, 1),
        new GameAchievementBase("money_over_2000", GameStatistic.EItem.GotMoneyOver2000Cnt, 1),
        new GameAchievementBase("money_over_3000", GameStatistic.EItem.GotMoneyOver3000Cnt, 1),
        new GameAchievementBase("money_over_5000", GameStatistic.EItem.GotMoneyOver5000Cnt, 1),
        new GameAchievementBase("all_light_on", GameStatistic.EItem.AllLightOn, 1),
        new GameAchievementBase("silver_bullet", GameStatistic.EItem.AbilitySilverBulletUseCnt, 1),
        new GameAchievementBase("kill_1000", GameStatistic.EItem.KillNum, 1000),
        new GameAchievementBase("play_50", GameStatistic.EItem.PlayTimes, 50),
        new GameAchievementBase("backstab_10", GameStatistic.EItem.InjuredFromBehindCnt, 10),
        new GameAchievementBase("iron_curtain_10", GameStatistic.EItem.DefenseAvoidInjuryCnt, 10),
    };

    /// <summary>
    /// Called with each increment as the round's GamePlayRuntimeStat caches it, so a goal is
    /// reached mid-round; a reached achievement counts no further.
    /// </summary>
    public void CheckGoalFromStatRuntime(GameStatistic.EItem item, int addition)
    {
        for (int i = 0; i < AllAchs.Length; i++)
        {
            GameAchievementBase ach = AllAchs[i];
            if (ach.StatItem != item || ach.HasReached())
            {
                continue;
            }
            ach.AddAmount(addition);
            if (ach.GetAmount() >= ach.Goal)
            {
                ach.SetReached();
                MonoSingleton<UICanvas>.Instance.AchGotTipCtrl.ShowAchGot(ach);
            }
        }
    }
}
