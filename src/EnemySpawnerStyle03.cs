/*
 * Spawns everything in one call. StartSpawn walks PointConfs and clones each config's ToSpawn
 * ToSpawnCnt times under the enemy parent, giving each clone the next sort index. It then counts
 * the run and raises OnFinish before returning. There is no timer, so StopSpawn has nothing to
 * cancel, and HasFinished turns true after the first StartSpawn.
 */
using UnityEngine;

public class EnemySpawnerStyle03 : MonoBehaviour, IEnemySpawner
{
    [System.Serializable]
    public class EnemySpawnerPointConf
    {
        public enum EOffsetMode
        {
            Fixed,
            Random,
            RandomRelative
        }
        public EOffsetMode OffsetMode;

        public int SpawnCircleOffsetMin;
        public int SpawnCircleOffsetMax = 360;
        public int RelativeIdx;

        public EnemyWrapBase ToSpawn;
        public int ToSpawnCnt = 1;
    }

    public int SpawnFinishCnt;
    public EnemySpawnerPointConf[] PointConfs;

    public void StartSpawn()
    {
        Debug.Log("Style03 start spawn");
        for (int i = 0; i < PointConfs.Length; ++i)
        {
            if(PointConfs[i].ToSpawn == null)
            {
                Debug.LogError("PointConfs " + i + " has nothing to spawn..");
                // A config with no ToSpawn is logged and skipped, and GetTotalAmount skips it too,
                // so the two counts agree.
                continue;
            }

            for (int j = 0; j < PointConfs[i].ToSpawnCnt; ++j)
            {
                var spawned = Instantiate(PointConfs[i].ToSpawn.gameObject, GamePlayCtrl.Instance.EnemyParent.transform);
                spawned.name = PointConfs[i].ToSpawn.gameObject.name;
                spawned.SetActive(true);

                // Only Random mode turns the clone. Fixed and RandomRelative keep the rotation it
                // was cloned with.
                if (PointConfs[i].OffsetMode == EnemySpawnerPointConf.EOffsetMode.Random)
                {
                    // The + 1 makes the maximum reachable with the integer overload, so a range of
                    // 0 to 360 can yield 360.
                    var rndCircle = Random.Range(PointConfs[i].SpawnCircleOffsetMin, PointConfs[i].SpawnCircleOffsetMax+1);
                    spawned.transform.Rotate(new Vector3(0, 0, rndCircle));
                }

                var wrap = spawned.GetComponent<EnemyWrapBase>();
                if (wrap != null)
                {
                    wrap.TheEnemy.Idx = IdxMgr.GetNextMonsterIdx();
                    wrap.TheEnemy.SR.sortingOrder = wrap.TheEnemy.Idx;
                }
            }
        } // end for i - PointConfs

        // The run is counted even if every config was skipped.
        SpawnFinishCnt++;

        if (OnFinish != null)
        {
            OnFinish();
        }
    }

    public void StopSpawn(bool isFinished = false)
    {
    }

    public int GetSpawnCircleOffset()
    {
        return 0;
    }

    public int GetSpawnCircleRange()
    {
        return 0;
    }

    public int GetTotalAmount()
    {
        int retCnt = 0;
        for (int i = 0; i < PointConfs.Length; ++i)
        {
            if (PointConfs[i].ToSpawn == null)
            {
                continue;
            }

            retCnt += PointConfs[i].ToSpawnCnt;
        }

        return retCnt;
    }

    public float GetSpwarnDuration()
    {
        return 0;
    }

    public bool HasFinished()
    {
        return SpawnFinishCnt > 0 ;
    }

    #region Events
    /// <summary>
    /// Handlers registered before StartSpawn are called synchronously at its end.
    /// </summary>
    public event UnityEngine.Events.UnityAction OnFinish;

    public void RegisterOnFinish(UnityEngine.Events.UnityAction Evt)
    {
        OnFinish += Evt;
    }

    public void UnregisterOnFinish(UnityEngine.Events.UnityAction Evt)
    {
        OnFinish -= Evt;
    }
    #endregion
}
