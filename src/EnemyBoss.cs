/*
 * Adds boss behaviour to Enemy. On start it plays the boss music at once or after BGMPlayDelay,
 * and it records real time so the fight length can be logged. On death it adds endless-mode bonus
 * score, can make all enemies die, and starts a slow-motion white-flash effect. OtherInUpdate ends
 * that effect after DeadShowTime, which restores time scale, camera filter and normal music and
 * then destroys the boss.
 */
using UnityEngine;

public class EnemyBoss : Enemy
{
    public float BGMPlayDelay;
    public string BossBGMName = "BattleBossNormal";
    public bool IsBGMLoop = true;
    public float DeadShowTime = 0.6f;
    protected float _bossStartTime;
    public bool NeedAllEnemyDie;
    protected float _bossDeadEffectEndAt;

    protected override void Start()
    {
        base.Start();
        if (this.BGMPlayDelay > 0f)
            this.Invoke("PlayBossBGM", this.BGMPlayDelay);
        else
            this.PlayBossBGM();
        // Unscaled time keeps the logged length unaffected by the slow-motion death effect.
        this._bossStartTime = Time.unscaledTime;
    }

    public void PlayBossBGM() => MonoSingleton<GameBGMCtrl>.Instance.PlayBGMByName(this.BossBGMName, this.IsBGMLoop);

    public override void OnDead(Bullet bullet)
    {
        // A null bullet skips everything here, including base.OnDead and the death effect.
        if (bullet == null)
            return;
        if (MonoSingleton<GamePlayCtrl>.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless)
        {
            // Endless mode adds 100 to both the bonus and the runtime score, plus 60 more for
            // either of these two next types, 160 in all.
            MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.BonusScoreThisLevel += 100;
            MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.ScoreGotInRuntime += 100;
            if (MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.NextToGoType == EndlessLevelModeCtrl.ENextToGoType.BossP1Lv2 || MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.NextToGoType == EndlessLevelModeCtrl.ENextToGoType.BossP2Lv2)
            {
                MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.BonusScoreThisLevel += 60;
                MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.ScoreGotInRuntime += 60;
            }
        }
        base.OnDead(bullet);
        if (this.NeedAllEnemyDie)
            MonoSingleton<GamePlayCtrl>.Instance.LetAllEnemyDie();
        Debug.Log("【BOSS】fight duration:" + (Time.unscaledTime - this._bossStartTime) + "s");
        this.BossDeadEffect();
    }

    /// <summary>
    /// The empty body turns the base too-far check into no action for a boss.
    /// </summary>
    protected override void CheckGetTooFar()
    {
    }

    public void BossDeadEffect()
    {
        // Time.time now runs at 0.2 speed, so a DeadShowTime of 0.6 lasts 0.6 s of game time,
        // about 3 s of real time.
        Time.timeScale = 0.2f;
        this._bossDeadEffectEndAt = Time.time + this.DeadShowTime;
        Camera.main.gameObject.GetComponent<CameraFilterPack_Drawing_Manga_FlashWhite>().enabled = true;
    }

    protected override void OtherInUpdate()
    {
        if (!this.HasDead() || Time.time < this._bossDeadEffectEndAt)
            return;
        this.BossDeadEffectEnd();
    }

    public virtual void OnDestroy()
    {
        // If the boss is destroyed while time is still slowed, the effect is ended here so the
        // scale does not stay at 0.2.
        if (Time.timeScale >= 1f)
            return;
        this.BossDeadEffectEnd();
    }

    public virtual void BossDeadEffectEnd()
    {
        Debug.Log("BossDeadEffectEnd");
        Time.timeScale = 1f;
        Camera.main.gameObject.GetComponent<CameraFilterPack_Drawing_Manga_FlashWhite>().enabled = false;
        MonoSingleton<GameBGMCtrl>.Instance.PlayBGMByName("BattleNormal", true);
        this.DestroyMe();
    }
}
