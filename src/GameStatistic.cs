/*
 * Defines the statistic identifiers and reads and writes their persistent values through GameSave,
 * keyed by "STAT_" plus the member name. EItem counters are summed with SaveAddition. EMaxMinItem
 * values are kept as a running maximum or minimum. GetSteamStatKeyMap translates a few counters to
 * external stat names.
 */
using UnityEngine;

public class GameStatistic
{
    /// <summary>
    /// Numbering is contiguous from 1: KillNum is 1, AbilitySilverBulletUseCnt 33, LevelDeathNLv13
    /// 46 and BossChaosHardKillCnt 69. Save keys use the member name, not the number, so renaming a
    /// member detaches it from its stored value while renumbering does not.
    /// </summary>
    public enum EItem
    {
        KillNum = 1,
        PlayTimeSecSum,
        PlayTimes,
        MoneyEarnedSum,
        InjuredCnt,
        InjuredFromBehindCnt,
        DeadCnt,
        LevelPassCnt,
        NLv4PassCnt,
        NLv8PassCnt,
        NLvAllPassCnt,
        NLv13ArriveCnt,
        NLvNoIj6PassCnt,
        NLvNoIj10PassCnt,
        NLvNoIjAllPassCnt,
        PassCnt,
        PassTutorialCnt,
        PassNormalCnt,
        PassHardCnt,
        PassNormalPerfectCnt,
        PassHardPerfectCnt,
        KillByShotGunNum,
        KillBySniperGunNum,
        CursedHeartKillCnt,
        BossLizardNormalKillCnt,
        BossWolfKingNormalKillCnt,
        BossMillipedeNormalKillCnt,
        BossPunkNormalKillCnt,
        UseGunUpgradeCnt,
        UseHPRestoreCnt,
        GunFlameUseCnt,
        SkillLandmineCircleUseCnt,
        AbilitySilverBulletUseCnt,

        LevelDeathNLv1 = 34,
        LevelDeathNLv2,
        LevelDeathNLv3,
        LevelDeathNLv4,
        LevelDeathNLv5,
        LevelDeathNLv6,
        LevelDeathNLv7,
        LevelDeathNLv8,
        LevelDeathNLv9,
        LevelDeathNLv10,
        LevelDeathNLv11,
        LevelDeathNLv12,
        LevelDeathNLv13,
        LevelDeathHLv1, // = 47
        LevelDeathHLv2,
        LevelDeathHLv3,
        LevelDeathHLv4,
        LevelDeathHLv5,
        LevelDeathHLv6,
        LevelDeathHLv7,
        LevelDeathHLv8,
        LevelDeathHLv9,
        LevelDeathHLv10,
        LevelDeathHLv11,
        LevelDeathHLv12,
        LevelDeathHLv13,
        LevelDeathHLv14,
        LevelDeathHLv15,
        LevelDeathHLv16,
        LevelDeathHLv17,
        LevelDeathHLv18,
        BossLizardHardKillCnt,
        BossWolfKingHardKillCnt,
        BossMillipedeHardKillCnt,
        BossPunkHardKillCnt,
        BossChaosHardKillCnt,

        /// <summary>
        /// Pinned at 70, the value right after the boss Hard kill counters.
        /// </summary>
        GameAppOpenCnt = 70,
        GotMoneyOver2000Cnt,
        GotMoneyOver3000Cnt,
        GotMoneyOver5000Cnt,

        AllLightOn,
        DefenseAvoidInjuryCnt, // 连续防御成功不受伤次数

        NoHPRegenGotNormalEndLevelCnt, // 在198以前，通过其他难度关卡的不死次数
        NoHpRegenGotDarkEndLevelCnt, // 在198开始，通过的非普通难度的次数

        FinishHugeWave,
    }

    public enum EMaxMinItem
    {
        MaxArrivedNormalLevel,
    }

    /// <summary>
    /// Both overloads share the "STAT_" prefix, so a name present in both enums would map to one
    /// save key. Example: KillNum becomes "STAT_KillNum".
    /// </summary>
    public static string GetSaveKey(EItem item)
    {
        return "STAT_"+item.ToString();
    }

    public static string GetSaveKey(EMaxMinItem item)
    {
        return "STAT_" + item.ToString();
    }

    public static int GetStatNumber(EItem item)
    {
        return GameSave.GetInt(GetSaveKey(item), 0);
    }

    /// <summary>
    /// Reads the stored value, 0 if unset, and writes it back plus the addition: stored 7 with
    /// addition 3 becomes 10.
    /// </summary>
    public static void SaveAddition(EItem item, int addition)
    {
        string key = GetSaveKey(item);
        int saved = GameSave.GetInt(key, 0);
        GameSave.SetInt(key, saved+addition);
    }

    /// <summary>
    /// Using -1 as the unset default lets SaveMax accept any first value of 0 or more.
    /// </summary>
    public static int GetMaxStatNumber(EMaxMinItem item)
    {
        return GameSave.GetInt(GetSaveKey(item), -1);
    }

    /// <summary>
    /// Using 999999 as the unset default lets SaveMin accept any first value below it.
    /// </summary>
    public static int GetMinStatNumber(EMaxMinItem item)
    {
        return GameSave.GetInt(GetSaveKey(item), 999999);
    }

    /// <summary>
    /// Writes only on a strict increase, so stored 5 with newnum 5 stays unchanged. SaveMin uses
    /// the same key, so calling both for one item mixes maximum and minimum into one value.
    /// </summary>
    public static void SaveMax(EMaxMinItem item, int newnum)
    {
        int storedMax = GetMaxStatNumber(item);
        if (newnum > storedMax)
        {
            GameSave.SetInt(GetSaveKey(item), newnum);
        }
    }

    public static void SaveMin(EMaxMinItem item, int newnum)
    {
        int storedMin = GetMinStatNumber(item);
        if (newnum < storedMin)
        {
            GameSave.SetInt(GetSaveKey(item), newnum);
        }
    }

    /// <summary>
    /// Covers eight items and returns null for every other one, so callers must check the result
    /// for null before using it.
    /// </summary>
    public static string GetSteamStatKeyMap(EItem item)
    {
        switch (item)
        {
            case EItem.KillNum:
                return "stat_kill";
            case EItem.PlayTimes:
                return "stat_play_times";
            case EItem.InjuredCnt:
                return "stat_wound";
            case EItem.UseHPRestoreCnt:
                return "stat_restore_times";
            case EItem.InjuredFromBehindCnt:
                return "stat_backstab";
            case EItem.NLv13ArriveCnt:
                return "stat_arrive_lv13";
            case EItem.DefenseAvoidInjuryCnt:
                return "stat_iron_curtain_succ";
            case EItem.FinishHugeWave:
                return "stat_huge_wave_finish";
        }
        return null;
    }
}
