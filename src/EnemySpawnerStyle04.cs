/*
 * Spawns TotalAmount pooled enemies one at a time, after an optional start delay and then at
 * random intervals between MinInterval and MaxInterval. Each enemy is set out by the magnitude of
 * a reference point's world position, and its wrap turns about z toward that point's direction.
 * Points are picked at random or in turn. SpawnNext schedules itself with Invoke until the count
 * is reached, then StopSpawn(true) bumps FinishCnt and raises OnFinish.
 */
using UnityEngine;

public class EnemySpawnerStyle04 : GamePlayObjPool, IEnemySpawner
{
    public enum EState
    {
        Idle,
        Spawning
    }

    public EState State;
    public int EnemyID;

    public enum ERelPointsStyle
    {
        Random,
        Seq
    }

    public float MinInterval = 0.1f;
    public float MaxInterval = 3f;
    public int TotalAmount = 100;

    public float SpawnStartDelay;
    public int FinishCnt = 0;

    public bool WithDifferentiation = false;

    public bool StartAtEnabled = false;

    public Transform PlayRuntimeParent;
    public Transform[] RelSpawnPoints;
    public ERelPointsStyle RelPointsStyle;

    public string SpawnSound;
    public string SpawnFXName;

    protected int _idx = 0;
    protected int _hasSpawnAmount;

    public bool ShouldCleanStartThings;

    protected override void Awake()
    {
        base.Awake();

        if (PlayRuntimeParent == null)
        {
            // With no parent assigned, enemies go under the game's enemy parent.
            PlayRuntimeParent = GamePlayCtrl.Instance.EnemyParent.transform;
        }

        if(RelSpawnPoints == null || RelSpawnPoints.Length == 0)
        {
            // With no points assigned, the spawner's own children serve as points, in child order.
            RelSpawnPoints = new Transform[this.transform.childCount];
            for (int i = 0; i < this.transform.childCount; ++i)
            {
                RelSpawnPoints[i] = this.transform.GetChild(i);
            }
        }
    }

    protected virtual void OnEnable()
    {
        if (StartAtEnabled == true)
        {
            StartSpawn();
        }
    }

    public void StartSpawn()
    {
        State = EState.Spawning;
        _hasSpawnAmount = 0;

        // With a delay, the first spawn waits and StartSpawn returns right away.
        if (SpawnStartDelay > 0)
        {
            Invoke("SpawnNext", SpawnStartDelay);
            return;
        }

        SpawnNext();
    }

    public void StopSpawn(bool isFinished = false)
    {
        State = EState.Idle;
        CancelInvoke();

        if (isFinished == true)
        {
            FinishCnt++;
            if (OnFinish != null)
            {
                OnFinish();
            }
        }
    }

    public void SpawnNext()
    {
        // The counter rises before the index is chosen, so Seq uses (n - 1) % count. Three points
        // give 0, 1, 2, 0 and so on.
        _hasSpawnAmount++;

        var nextObj = Fetch(PlayRuntimeParent);
        var pointIdx = 0;

        // Seq takes the points in turn, from point 0 at each start.
        if(RelPointsStyle == ERelPointsStyle.Random)
        {
            pointIdx = RandomUtil.RandomIdx(RelSpawnPoints.Length);
        }
        else
        {
            pointIdx = (_hasSpawnAmount - 1) % RelSpawnPoints.Length;
        }

        var spawnPoint = RelSpawnPoints[pointIdx];
        
        var wrap = nextObj.GetComponent<EnemyWrapBase>();
        if (wrap != null)
        {
            if (WithDifferentiation == true)
            {
                wrap.TheEnemy.MakeDifference();
            }

            if (ShouldCleanStartThings == true)
            {
                // Blanking these names clears the enemy's start sound, particle and FX names.
                wrap.TheEnemy.SoundOnStart = string.Empty;
                wrap.TheEnemy.ParticleNameOnStart = string.Empty;
                wrap.TheEnemy.FXNameOnStart = string.Empty;
            }

            wrap.TheEnemy.Idx = IdxMgr.GetNextMonsterIdx();
            wrap.TheEnemy.SR.sortingOrder = wrap.TheEnemy.Idx;

            // Local x is zeroed and y becomes the point's distance from the world origin. A point
            // at (3, 4) puts the enemy 5 units out.
            wrap.TheEnemy.transform.localPosition =
                new Vector3(0f,
                            spawnPoint.position.magnitude,
                            wrap.TheEnemy.transform.localPosition.z);
            _idx++;
        }

        var directionFactor = 1f;
        // The test holds whenever x > 0. Vector2.Angle is unsigned, so points on the positive x
        // side get a negative, clockwise turn.
        if((spawnPoint.position.x > 0 && spawnPoint.position.y >= 0) ||
           (spawnPoint.position.x > 0 && spawnPoint.position.y <= 0))
        {
            directionFactor = -1f;
        }

        // For a point at (3, 4), the angle from up is about 36.87 degrees, so the wrap turns
        // -36.87. A point at (-3, 4) turns +36.87.
        nextObj.Rotate(0, 0,
            directionFactor * Vector2.Angle(new Vector2(0,1), spawnPoint.position));

        // Spawning chains itself, with one Invoke per enemy, until TotalAmount is reached, and
        // then stops as finished.
        if (_hasSpawnAmount < TotalAmount)
        {
            // The float overload can return either bound.
            var randomInterval = UnityEngine.Random.Range(MinInterval, MaxInterval);
            Invoke("SpawnNext", randomInterval);
        }
        else
        {
            StopSpawn(true);
        }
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
        return TotalAmount;
    }

    public float GetSpwarnDuration()
    {
        return 0f;
    }

    public bool HasFinished()
    {
        // This is true only after a completed run and while idle, so a restart reads false until
        // the last enemy is out.
        return FinishCnt > 0 && State == EState.Idle;
    }

    #region Events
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
