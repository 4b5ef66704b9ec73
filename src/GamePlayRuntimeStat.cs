/*
 * Keeps statistic counters for the current run in memory, writes them into saved totals, and turns
 * boss deaths into kill counts. AddToCacheAsArcardeEnemyDead picks a counter from the play mode,
 * the Arcade difficulty or the endless stage, and the boss wrap name. It then goes through
 * AddToCache, which updates CacheNumDict and reports the increment to the runtime achievement
 * manager. GetInCache reads the unsaved amount. SaveCaches adds each positive amount to
 * GameStatistic's stored totals and zeroes it, so no amount is written twice.
 */
using UnityEngine;
using System.Collections.Generic;

public class GamePlayRuntimeStat
{
    // 本地缓存的关卡中数据表
    public Dictionary<GameStatistic.EItem, int> CacheNumDict = new Dictionary<GameStatistic.EItem, int>();

    /// <summary>
    /// Each recognized name adds exactly 1 to one counter and returns. An unrecognized name, any
    /// other play mode, or any other difficulty or endless stage records nothing. Mild and the Lv1
    /// endless stages map to the Normal counters, and Hard and the Lv2 stages map to the Hard ones.
    /// Chaos has only a Hard counter, so its death in Mild or a Lv1 stage is ignored.
    /// </summary>
    public void AddToCacheAsArcardeEnemyDead(string wrapName)
    {
        if (MonoSingleton<GamePlayCtrl>.Instance.GamePlayMode == GameDef.EGamePlayMode.Arcade)
        {
            // Arcade 模式的，难度是Mild
            if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Mild)
            {
                if (wrapName == "Boss001_wrap_Lizard")
                {
                    this.AddToCache(GameStatistic.EItem.BossLizardNormalKillCnt, 1);
                    return;
                }

                if (wrapName == "Boss002_wrap_WolfKing")
                {
                    this.AddToCache(GameStatistic.EItem.BossWolfKingNormalKillCnt, 1);
                    return;
                }

                if (wrapName == "Boss003_wrap_Millipede")
                {
                    this.AddToCache(GameStatistic.EItem.BossMillipedeNormalKillCnt, 1);
                    return;
                }

                if (wrapName == "Boss004_wrap_Punk")
                {
                    this.AddToCache(GameStatistic.EItem.BossPunkNormalKillCnt, 1);
                    return;
                }
            }
            else if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Hard)
            {
                if (wrapName == "Boss001_wrap_Lizard")
                {
                    this.AddToCache(GameStatistic.EItem.BossLizardHardKillCnt, 1);
                    return;
                }

                if (wrapName == "Boss002_wrap_WolfKing")
                {
                    this.AddToCache(GameStatistic.EItem.BossWolfKingHardKillCnt, 1);
                    return;
                }

                if (wrapName == "Boss003_wrap_Millipede")
                {
                    this.AddToCache(GameStatistic.EItem.BossMillipedeHardKillCnt, 1);
                    return;
                }

                if (wrapName == "Boss004_wrap_Punk")
                {
                    this.AddToCache(GameStatistic.EItem.BossPunkHardKillCnt, 1);
                    return;
                }

                // Example: Arcade on Hard with wrapName "Boss005_wrap_Chaos" adds 1 to
                // BossChaosHardKillCnt.
                if (wrapName == "Boss005_wrap_Chaos")
                {
                    this.AddToCache(GameStatistic.EItem.BossChaosHardKillCnt, 1);
                    return;
                }
            }
        }
        else if (MonoSingleton<GamePlayCtrl>.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless)
        {
            // NextToGoType is read at the moment of the kill. BossP1Lv1 and BossP2Lv1 share the
            // Normal counters, just as Arcade Mild does.
            if (MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.NextToGoType == EndlessLevelModeCtrl.ENextToGoType.BossP1Lv1
                || MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.NextToGoType == EndlessLevelModeCtrl.ENextToGoType.BossP2Lv1)
            {
                if (wrapName == "Boss001_wrap_Lizard")
                {
                    this.AddToCache(GameStatistic.EItem.BossLizardNormalKillCnt, 1);
                    return;
                }

                if (wrapName == "Boss002_wrap_WolfKing")
                {
                    this.AddToCache(GameStatistic.EItem.BossWolfKingNormalKillCnt, 1);
                    return;
                }

                if (wrapName == "Boss003_wrap_Millipede")
                {
                    this.AddToCache(GameStatistic.EItem.BossMillipedeNormalKillCnt, 1);
                    return;
                }

                if (wrapName == "Boss004_wrap_Punk")
                {
                    this.AddToCache(GameStatistic.EItem.BossPunkNormalKillCnt, 1);
                    return;
                }
            }
            else if (MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.NextToGoType == EndlessLevelModeCtrl.ENextToGoType.BossP1Lv2
                || MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.NextToGoType == EndlessLevelModeCtrl.ENextToGoType.BossP2Lv2)
            {
                if (wrapName == "Boss001_wrap_Lizard")
                {
                    this.AddToCache(GameStatistic.EItem.BossLizardHardKillCnt, 1);
                    return;
                }

                if (wrapName == "Boss002_wrap_WolfKing")
                {
                    this.AddToCache(GameStatistic.EItem.BossWolfKingHardKillCnt, 1);
                    return;
                }

                if (wrapName == "Boss003_wrap_Millipede")
                {
                    this.AddToCache(GameStatistic.EItem.BossMillipedeHardKillCnt, 1);
                    return;
                }

                if (wrapName == "Boss004_wrap_Punk")
                {
                    this.AddToCache(GameStatistic.EItem.BossPunkHardKillCnt, 1);
                    return;
                }

                if (wrapName == "Boss005_wrap_Chaos")
                {
                    this.AddToCache(GameStatistic.EItem.BossChaosHardKillCnt, 1);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// A missing key starts at the addition itself, so the first call with 1 stores 1. The
    /// achievement check receives the addition, not the new total: with 2 cached, adding 1 stores 3
    /// but passes 1.
    /// </summary>
    public void AddToCache(GameStatistic.EItem item, int addition)
    {
        if (CacheNumDict.ContainsKey(item))
        {
            CacheNumDict[item] += addition;
        }
        else
        {
            CacheNumDict[item] = addition; // num = 0
        }

        // Runs on every call, including additions of 0 or below, and needs GamePlayCtrl's instance
        // and its RuntimeAchMgr to be present.
        MonoSingleton<GamePlayCtrl>.Instance.RuntimeAchMgr.CheckGoalFromStatRuntime(item, addition);
    }

    /// <summary>
    /// After SaveCaches this returns only what was added since the last save, not the saved total.
    /// </summary>
    public int GetInCache(GameStatistic.EItem item)
    {
        if (CacheNumDict.ContainsKey(item))
        {
            return CacheNumDict[item];
        }
        return 0;
    }

    /// <summary>
    /// Keys stay in the dictionary at 0 after saving, so a later AddToCache resumes from 0 and the
    /// next save writes only the new amount. Example: 3 cached calls SaveAddition(key, 3) and sets
    /// the entry to 0. Values of 0 or below are skipped and left as they are.
    /// </summary>
    public void SaveCaches()
    {
        // The loop runs over a copy of the keys so entries can be written inside it without
        // enumerating the dictionary at the same time.
        List<GameStatistic.EItem> keys = new List<GameStatistic.EItem>(CacheNumDict.Keys);
        for (int i = 0; i < keys.Count; i++)
        {
            GameStatistic.EItem key = keys[i];

            if (CacheNumDict[key] > 0)
            {
                GameStatistic.SaveAddition(key, CacheNumDict[key]);

                CacheNumDict[key] = 0;
            }
        }
    }
}
