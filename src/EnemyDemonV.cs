/*
 * Flying enemy that loops through FlyIn, Spawn and FlyOut, moving along local Y with DOTween.
 * FlyIn enables collision, turns TheWrap to the light sector's angle plus a random back angle, and
 * tweens to a random height. When that tween completes, the "Spawn" animation plays. DoSpawn
 * spawns the children, counts the spawn and starts FlyOut. When FlyOut completes, collision is
 * disabled, and the enemy either destroys its parent after SpawnMaxCnt spawns or schedules the
 * next FlyIn after a random delay.
 */
using DG.Tweening;
using UnityEngine;

public class EnemyDemonV : EnemyMotherAndChildren
{
    public enum EAction { FlyIn, Spawn, FlyOut}
    public EAction Action;

    public float FlyOutTo = 6.3f;
    public float FlyInMinY = 2.5f;
    public float FlyInMaxY = 4.5f;
    public float FlyInDelayMin = 1.2f;
    public float FlyInDelayMax = 2f;
    public float FlyInDuration = 1f;
    public float FlyOutDuration = 1f;
    /// <summary>
    /// Holds the latest fly tween so that a force hit can pause it and OnDead can stop it.
    /// </summary>
    public Tweener FlyTween;

    public float BackAngelMin = 150f;
    public float BackAngelMax = 210f;

    protected int _hasSpawned;

    public int SpawnMaxCnt = 999;

    protected override void Start()
    {
        base.Start();
        FlyIn();
    }

    public void FlyIn()
    {
        Action = EAction.FlyIn;

        _collider.enabled = true;
        _rgdBody.simulated = true;

        // With the defaults, the wrap ends up 150 to 210 degrees from the light sector's rotation.
        float backAngle = Random.Range(BackAngelMin, BackAngelMax);

        TheWrap.transform.localEulerAngles = MonoSingleton<GamePlayCtrl>.Instance.LightSector.transform.localEulerAngles + new Vector3(0f, 0f, backAngle);

        float flyInTo = Random.Range(FlyInMinY, FlyInMaxY);
        FlyTween = transform.DOLocalMoveY(flyInTo, FlyInDuration).OnComplete(SpawnAnim);

        SAnimator.PlayAnimByName("FlyIn");
    }

    public void SpawnAnim()
    {
        Action = EAction.Spawn;

        SAnimator.PlayAnimByName("Spawn");
    }

    public void DoSpawn()
    {
        SpawnChildrenAndWrap();

        _hasSpawned++;

        FlyOut();
    }

    public void FlyOut()
    {
        Action = EAction.FlyOut;

        FlyTween = transform.DOLocalMoveY(FlyOutTo, FlyOutDuration).OnComplete(DelayFlyIn);

        SAnimator.PlayAnimByName("FlyOut");
    }

    public void DelayFlyIn()
    {
        // Collision stays off while the enemy waits out of view between flights, and FlyIn turns
        // it back on.
        _collider.enabled = false;
        _rgdBody.simulated = false;


        if(_hasSpawned >= SpawnMaxCnt)
        {
            // Once the spawn limit is reached, the parent object is removed and no further FlyIn
            // is scheduled.
            GameObject.Destroy(transform.parent.gameObject);
            return;
        }

        float flyInDelay = Random.Range(FlyInDelayMin, FlyInDelayMax);

        Invoke("FlyIn", flyInDelay);
    }

    /// <summary>
    /// The base handler is not called: a force hit only pauses a running fly tween and resumes it
    /// after the bullet's BForce.ResumeSec.
    /// </summary>
    protected override void OnBulletForceHitDo(Bullet bullet)
    {
        if (FlyTween != null)
        {
            if (FlyTween.IsPlaying())
            {
                FlyTween.Pause();

                Invoke("ResumePausedTween", bullet.BForce.ResumeSec);
            }
        }
    }

    public void ResumePausedTween()
    {
        FlyTween.Play();
    }

    public override void OnDead(Bullet bullet)
    {
        base.OnDead(bullet);
        if (FlyTween != null)
        {
            FlyTween.Pause();
        }
        // Drops pending FlyIn or ResumePausedTween calls so that a dead enemy does not move again.
        CancelInvoke();
    }
}
