/*
 * Shared game definitions: enums for events, play state, play mode and recorded results, plus
 * constant save-key names and a boolean flag.
 */
using CodeStage.AntiCheat.Storage;
using UnityEngine;

/// <summary>
/// 遊戲設定
/// </summary>
public class GameDef
{
    /// <summary>
    /// Members take ints 0, 1, 2 in declaration order, so inserting or reordering members in any of
    /// these enums changes the number each one maps to.
    /// </summary>
    public enum EGameEvent
    {
        MissionComplete,
        ArcadeLevelComplete
    }

    public enum EGamePlayState
    {
        NotPlay,
        Playing,
        GameOver
    }

    public enum EGamePlayMode
    {
        Mission,
        Arcade,
        Endless
    }

    public enum EGameActualResults
    {
        MaxCompleteMission,
        MaxCompleteArcadeLevel
    }

    public enum EGameAddUpResults
    {
        TotalCompleteArcadeLevel,
        TotalEnemyKill,
        TotalFailInMission,
        TotalFailInArcade,
        TotalFail
    }

    public enum EGameArrayAddUpResults
    {
        FailCntInMissionN,
        CompleteCntInMissionN,
        FailCntInArcadeLvN,
        CompleteCntInArcadeLvN
    }

    public const string UPID = "YOUR_UNITY_PROJECT_ID";
    public const string SAVE_AUTO_AIM = "AutoAim";
    public const string SAVE_STARS = "StarAmount";
    public const string SAVE_MAX_COMPLETE_LVL = "MaxCompleteLvl";
    /// <summary>
    /// Constants ending in an underscore are written as prefixes, so text must be appended before
    /// they name a single saved value.
    /// </summary>
    public const string SAVE_MISSION_SCORE_PREFIX = "MissionScore_";
    public const string SAVE_LOCK_PREFIX = "LCK_";
    public const string SAVE_LOCKV2_PREFIX = "LCK2_";
    public const string SAVE_ACH_PREFIX = "ACH_";
    public const string SAVE_ACH_AMT_PREFIX = "ACH_AMT_";
    public const string SAVE_UP_PREFIX = "UP_";
    public const string SAVE_STAT_PREFIX = "STAT_";
    public const string SAVE_UNLOCK_CNT = "UNLOCK_CNT";
    public const string SAVE_CAUTION_PREFIX = "CAUTION_";
    public const string SAVE_LAST_DIFFICULT = "LAST_DIFFICULT";
    public const string SAVE_NEWUNLOCK_PREFIX = "NEWUNLOCK_";
    public const string SAVE_ENABLE_PREFIX = "UPTHING_ENABLE_";
    /// <summary>
    /// A const is inlined wherever it is referenced, so changing it takes effect only after
    /// recompiling every user.
    /// </summary>
    public const bool TOUCH_SCREEN = true;
}
