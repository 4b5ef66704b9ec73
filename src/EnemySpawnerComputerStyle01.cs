/*
 * Spawns enemies on a fixed schedule built from a list of picks. InitSetFromLevelCtrl turns each
 * pick's BoxStartAt into a tick number and stores it in SpawnPointDict. StartSpawn then runs
 * CheckAndSpawn every 0.01 s, and each call advances CurrentFrame by one. On a tick that has an
 * entry, the spawner clones that enemy wrap under the game's enemy parent, sometimes swaps it for
 * its EXOne variant depending on mode and level, rotates it about z and numbers it. Spawning stops
 * once HasSpawnCount reaches the number of entries.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class EnemySpawnerComputerStyle01 : MonoBehaviour, IEnemySpawner
{
    public class SpawnPoint
    {
        public int SpawnAtFrame;
        public EnemyWrapBase WrapToClone;
    }

    public int TotalFrame = 1;
    public float SpawnDuration = 1; //second

    public int SpawnCircleRange = 360;
    public int SpawnCircleOffset = 0;

    public bool WithDifferentiation = true;
    public Dictionary<int, SpawnPoint> SpawnPointDict = new Dictionary<int, SpawnPoint>();

    public int CurrentFrame;
    public int HasSpawnCount;

    public void InitSetFromLevelCtrl(List<ArcadeLevelCtrl.ComputerEnemyPick> pickedList)
    {
        // A null or empty list returns early and leaves the previous SpawnPointDict and
        // SpawnDuration unchanged.
        if (pickedList == null || pickedList.Count == 0)
        {
            return;
        }

        SpawnPointDict = new Dictionary<int, SpawnPoint>();
        // SpawnDuration comes from the last entry's TimeStartAt, not from the largest value in the
        // list.
        SpawnDuration = pickedList[pickedList.Count - 1].TimeStartAt;
        for (int i = 0; i < pickedList.Count; i++)
        {
            var newPt = new SpawnPoint();
            // Scaling by 100 matches the 0.01 s tick of CheckAndSpawn. For example, a BoxStartAt
            // of 1.234 becomes tick 123.
            newPt.SpawnAtFrame = (int)Math.Round(pickedList[i].BoxStartAt * 100);
            newPt.WrapToClone = pickedList[i].PickRow.EnemyWrap;

            // Picks that round to the same tick are pushed to the next free one, so each pick
            // keeps its own key. Three picks at tick 50 land on 50, 51 and 52.
            while (SpawnPointDict.ContainsKey(newPt.SpawnAtFrame))
            {
                newPt.SpawnAtFrame++;
            }
                
            SpawnPointDict.Add(newPt.SpawnAtFrame, newPt);
        }
    }

    public void StartSpawn()
    {
        // Resetting both counters lets the same schedule be replayed. The first check runs with no
        // delay.
        CurrentFrame = 0;
        HasSpawnCount = 0;
        InvokeRepeating("CheckAndSpawn", 0, 0.01f);
    }

    public void CheckAndSpawn()
    {
        // A tick with no entry only advances CurrentFrame.
        if (SpawnPointDict.ContainsKey(CurrentFrame) == true)
        {
            var toSpawn = SpawnPointDict[CurrentFrame].WrapToClone;

            if (GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Arcade)
            {
                // On Hard, the swap chance is EXPercent + (LevelNumber - 1) * 3. With EXPercent 10
                // at level 4 the sum is 19, and a RandomIdx(100) roll below 19 picks EXOne.
                if (GamePlayCtrl.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Hard &&
                    toSpawn.EXOne != null && toSpawn.EXPercent > 0 &&
                    RandomUtil.RandomIdx(100) < toSpawn.EXPercent + (((int)GamePlayCtrl.Instance.ArcadeLevelMode.LevelNumber) - 1) * 3)
                {
                    toSpawn = toSpawn.EXOne;
                }
            }
            if (GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless)
            {
                // Endless swaps only from level 8 on, with chance EXPercent + (LevelNumber - 8) *
                // 3, so level 8 uses EXPercent alone.
                if (((int)GamePlayCtrl.Instance.EndlessLevelMode.LevelNumber) >= 8 &&
                    toSpawn.EXOne != null && toSpawn.EXPercent > 0 )
                {

                    // Under Flare illumination, the named eye monster always keeps its base form.
                    if(GamePlayCtrl.Instance.EndlessLevelMode.Illumination == EndlessLevelModeCtrl.EIllumination.Flare && toSpawn.name == "Enemy019_wrap_EyeMonster")
                    {

                    }
                    else
                    {
                        if (RandomUtil.RandomIdx(100) < toSpawn.EXPercent + (((int)GamePlayCtrl.Instance.EndlessLevelMode.LevelNumber) - 8) * 3)
                        {
                            toSpawn = toSpawn.EXOne;
                        }
                    }
                }
            }


            var spawned = Instantiate(toSpawn.gameObject, GamePlayCtrl.Instance.EnemyParent.transform);
            // Copying the name keeps Unity's "(Clone)" suffix off the instance.
            spawned.name = toSpawn.name;
            spawned.gameObject.SetActive(true);

            var rndCircle = RandomUtil.RandomIdx(SpawnCircleRange);
            // Each clone turns about z by SpawnCircleOffset plus a RandomIdx draw over
            // SpawnCircleRange.
            spawned.transform.Rotate(new Vector3(0, 0, SpawnCircleOffset + rndCircle));

            var wrap = spawned.GetComponent<EnemyWrapBase>();
            if (wrap != null && wrap.TheEnemy != null)
            {
                wrap.TheEnemy.gameObject.SetActive(true);

                if (WithDifferentiation == true)
                {
                    wrap.TheEnemy.MakeDifference();
                }

                // The index from IdxMgr doubles as sortingOrder, so enemies sort by spawn index.
                wrap.TheEnemy.Idx = IdxMgr.GetNextMonsterIdx();
                if (wrap.TheEnemy.SR != null)
                {
                    wrap.TheEnemy.SR.sortingOrder = wrap.TheEnemy.Idx;
                }
            }

            // Every entry that fires is counted, even one whose wrap lacks TheEnemy, so the finish
            // check still matches the entry count.
            HasSpawnCount++;
        }

        CurrentFrame++;
        if (HasFinished() == true)
        {
            StopSpawn(true);
        }
    }

    /// <summary>
    /// This only cancels the repeating check. isFinished has no effect here.
    /// </summary>
    public void StopSpawn(bool isFinished)
    {
        CancelInvoke();
    }

    /// <summary>
    /// Returns fixed values rather than the SpawnCircleOffset and SpawnCircleRange fields.
    /// </summary>
    public int GetSpawnCircleOffset()
    {
        return 0;
    }

    public int GetSpawnCircleRange()
    {
        return 360;
    }

    public int GetTotalAmount()
    {
        if (SpawnPointDict == null)
        {
            return 0;
        }

        return SpawnPointDict.Count;
    }

    public float GetSpwarnDuration()
    {
        return SpawnDuration;
    }

    /// <summary>
    /// A null dictionary never counts as finished. An empty one counts as finished at once, so the
    /// first tick after StartSpawn stops spawning.
    /// </summary>
    public bool HasFinished()
    {
        if (SpawnPointDict == null)
        {
            return false;
        }
        if (HasSpawnCount >= SpawnPointDict.Count)
        {
            return true;
        }

        return false;
    }

    #region Events
    /// <summary>
    /// Both methods do nothing, so this spawner raises no finish callback.
    /// </summary>
    public void RegisterOnFinish(UnityEngine.Events.UnityAction Evt)
    {

    }

    public void UnregisterOnFinish(UnityEngine.Events.UnityAction Evt)
    {

    }
    #endregion
}
