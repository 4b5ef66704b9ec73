/*
 * Defines the player's upgradeable abilities as MonoBehaviours. An ability is active when its own
 * GameObject is active and its state is Using. Level two and level three variants mostly subclass
 * level one; when used, they discard the lower levels through
 * GamePlayCtrl.Instance.Player.AbilityPacakge so that only the top level stays active. Timed
 * effects such as the boom cooldown, the fire window and the lightning strikes run on Invoke or
 * InvokeRepeating calls that name a method, so those method names must stay in step with the
 * strings. Visual effects use DOTween tweens and the Simple2DAnimator.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Base for every ability. UseAbility and DiscardAbility switch the GameObject and the state
/// together. Every override here calls base first, so the object is active before its own setup
/// runs.
/// </summary>
public class Ability : MonoBehaviour {

    public EState State;

    public virtual void UseAbility()
    {
        gameObject.SetActive(true);
        State = EState.Using;
    }


    public virtual void DiscardAbility()
    {
        gameObject.SetActive(false);
        State = EState.NotUsing;
    }

    /// <summary>
    /// Reads only State, not whether the GameObject is active.
    /// </summary>
    public bool IsUsing()
    {
        return State == EState.Using;
    }


    public enum EState
    {
        NotUsing,
        Using,
    }
}


///////////////////////////////////////
//Lv1
public class AbilityAutoProtectLv1 : Ability
{
    public float Percent = 0.06f;
    public Simple2DAnimator Anim;

    /// <summary>
    /// Virtual so that higher levels can return a different share; AbilityAutoProtectLv2 does not
    /// override it.
    /// </summary>
    public virtual float GetPercent()
    {
        return Percent;
    }

    public void HideShieldAnim()
    {
        Anim.gameObject.SetActive(false);
    }

    /// <summary>
    /// Plays the animation named Protect. HideShieldAnim only deactivates the object and does not
    /// stop the animator.
    /// </summary>
    public void ShowShieldAnim()
    {
        Anim.gameObject.SetActive(true);
        Anim.PlayAnimByName("Protect");
    }
}


public class AbilityCriticalLv1 : Ability
{
    public int CriticalPercent = 5;

    public virtual int GetCriticalPercent()
    {
        return CriticalPercent;
    }


    /// <summary>
    /// A roll from RandomUtil.RandomIdx(100, false) below GetCriticalPercent() counts as critical,
    /// so subclasses change the chance by overriding that getter rather than this method.
    /// </summary>
    public virtual bool IsThisShotCritical()
    {
        if (RandomUtil.RandomIdx(100, false) < GetCriticalPercent())
        {
            return true;
        }
        return false;
    }
}


public class AbilityDeadBoomLv1 : Ability
{
    /// <summary>
    /// True while a boom may fire. It is cleared on use and set again by a delayed SetReady call.
    /// </summary>
    protected bool _isBoomReady;


    /// <summary>
    /// Using the ability makes the boom ready at once, with no first cooldown.
    /// </summary>
    public override void UseAbility()
    {
        base.UseAbility();
        this.SetReady();
    }


    public virtual int GetAtt()
    {
        return 600;
    }

    /// <summary>
    /// Cooldown in seconds passed to Invoke. With 20, a boom spent at time t is ready again at t +
    /// 20.
    /// </summary>
    public virtual float GetCD()
    {
        return 20;
    }


    public bool IsBoomReady()
    {
        return _isBoomReady;
    }


    protected void SetReady()
    {
        _isBoomReady = true;
    }


    /// <summary>
    /// Spends the charge if one is ready and schedules SetReady after GetCD() seconds; while
    /// cooling down it does nothing.
    /// </summary>
    public void UseBoom()
    {
        if (_isBoomReady)
        {
            _isBoomReady = false;
            Invoke("SetReady", GetCD());
        }
    }

    /// <summary>
    /// Spends the charge the same way as UseBoom, but returns true only when a charge was spent, so
    /// the caller can trigger the blast in the same check.
    /// </summary>
    public bool CheckReadyAndUseIt()
    {

        if (_isBoomReady)
        {
            _isBoomReady = false;
            Invoke("SetReady", GetCD());
            return true;
        }
        return false;
    }
}


public class AbilityGunFireLv1 : Ability
{
    /// <summary>
    /// Length in seconds of the firing window that StartStopTick opens.
    /// </summary>
    public float Duration = 1.5f;

    public Gun TheGun;
    protected bool _canFire;

    /// <summary>
    /// Opens the fire window and restarts its countdown. CancelInvoke drops the pending
    /// StopFireWithTick, along with any other invoke on this component, so calling this 1.0 s into
    /// a 1.5 s window moves the stop to 2.5 s.
    /// </summary>
    public void StartStopTick()
    {
        _canFire = true;
        base.CancelInvoke();
        base.Invoke("StopFireWithTick", Duration);
    }

    /// <summary>
    /// Fires the ability's own gun only while the window from StartStopTick is open.
    /// </summary>
    public void StartFire()
    {
        if (!_canFire)
        {
            return;
        }

        //kick1 is can not use this skill
        if (GamePlayCtrl.Instance.Player.GunPackage.Slot0 != null
            && GamePlayCtrl.Instance.Player.GunPackage.Slot0.GunFireType == Gun.EGunFireType.None)
        {
            _canFire = false;
        }

        //bullet1 is can not use this skill
        if (GamePlayCtrl.Instance.Player.GunPackage.Slot1 != null
           && GamePlayCtrl.Instance.Player.GunPackage.Slot1.GunFireType == Gun.EGunFireType.None)
        {
            _canFire = false;
        }

        // A None-type gun in either slot closes the whole window, not just this shot. It reopens
        // only on the next StartStopTick.
        if (!_canFire)
        {
            return;
        }

        this.TheGun.Fire();
    }


    public void StopFire()
    {
        this.TheGun.StopFire();
    }

    /// <summary>
    /// Closes the window, cancels the pending timed stop and stops the gun. It is the Invoke target
    /// in StartStopTick, so its name must match that string.
    /// </summary>
    public void StopFireWithTick()
    {
        this._canFire = false;
        base.CancelInvoke();
        this.TheGun.StopFire();
    }
}


public class AbilityLaserSightLv1 : Ability
{
    public GameObject LaserSight;

    public override void UseAbility()
    {
        base.UseAbility();
        LaserSight.SetActive(true);
    }
}


public class AbilityFlareShockLv1 : Ability
{
    public override void UseAbility()
    {
        base.UseAbility();
    }
}


public class AbilityCenterLightLv1 : Ability
{
    public GameObject NormalBaseDisp;
    public GameObject BiggerBaseDisp;

    public override void UseAbility()
    {
        base.UseAbility();
        GamePlayCtrl.Instance.CenterLight.BiggerLight();
        NormalBaseDisp.SetActive(false);
        BiggerBaseDisp.SetActive(true);
    }
}


public class AbilityBackLightDamageLv1 : Ability
{
    public override void UseAbility()
    {
        base.UseAbility();
    }
}


public class AbilityDefenseBallLv1 : Ability
{
    public Rotater RT;
    public GameObject[] BulletEntities;
    public float FadeOutDuration = 0.7f;
    public float FadeInDuration = 0.3f;
    public float StayDuration = 0.9f;

    /// <summary>
    /// One looping sequence for each entry of BulletEntities, at the same index. The array is
    /// allocated once, on the first use with a non-empty BulletEntities.
    /// </summary>
    protected DG.Tweening.Sequence[] _tweenSq;


    public override void UseAbility()
    {
        base.UseAbility();

        // Earlier sequences are paused before new ones are written into the same slots, so a
        // repeated use does not leave the old loops fading the same sprites.
        if (_tweenSq != null)
        {
            for (int i = 0; i < _tweenSq.Length; i++)
            {
                if (_tweenSq[i] != null)
                {
                    _tweenSq[i].Pause();
                }
            }
        }

        if (_tweenSq == null && BulletEntities != null && BulletEntities.Length != 0)
        {
            _tweenSq = new DG.Tweening.Sequence[BulletEntities.Length];
        }

        // Entities without a Bullet or a SpriteRenderer are skipped and get no sequence.
        for (int i = 0; i < BulletEntities.Length; i++)
        {
            Bullet refBullet = BulletEntities[i].GetComponent<Bullet>();
            if (refBullet == null)
            {
                continue;
            }

            SpriteRenderer outerSR = BulletEntities[i].GetComponent<SpriteRenderer>();
            if (outerSR == null)
            {
                continue;
            }


            // Each ball starts at 30% alpha. One loop of the sequence below lasts FadeInDuration +
            // StayDuration + FadeOutDuration, which is 0.3 + 0.9 + 0.7 = 1.9 s with the defaults.
            outerSR.color = new Color(1, 1, 1, 0.3f);
            outerSR.DOFade(1, FadeInDuration);

            _tweenSq[i] = DOTween.Sequence();
            // After the fade-in, the bullet is reset for reuse and given a fresh index from
            // IdxMgr, so each cycle acts as a new bullet.
            _tweenSq[i].Append(outerSR.DOFade(1, FadeInDuration).OnComplete(delegate ()
            {
                refBullet.ReuseReset();
                refBullet.Idx = IdxMgr.GetNextBulletIdx();
            }));

            // After staying visible for StayDuration, the ball fades to 0.2 alpha, and
            // StopCollider is called on every update of that fade.
            _tweenSq[i].Append(outerSR.DOFade(0.2f, FadeOutDuration).SetDelay(StayDuration).OnUpdate(delegate ()
            {
                refBullet.StopCollider();
            }));
            // A loop count of -1 makes DOTween repeat the sequence without end.
            _tweenSq[i].SetLoops(-1);
        }

    }
}


public class AbilityDefenseBallLv2 : AbilityDefenseBallLv1
{
    public override void UseAbility()
    {
        base.UseAbility();
        // Level two takes over from level one by discarding it, which deactivates level one's
        // GameObject.
        GamePlayCtrl.Instance.Player.AbilityPacakge.DefenseBallLv1.DiscardAbility();
    }
}


public class AbilityDefenseBallLv3 : AbilityDefenseBallLv1
{
    public override void UseAbility()
    {
        base.UseAbility();
        GamePlayCtrl.Instance.Player.AbilityPacakge.DefenseBallLv1.DiscardAbility();
        GamePlayCtrl.Instance.Player.AbilityPacakge.DefenseBallLv2.DiscardAbility();
    }
}


public class AbilityLightningStrikeLv1 : Ability
{
    public float Interval = 10;
    public Gun Gun;


    /// <summary>
    /// CheckNearEnemiesAndStrike
    /// </summary>
    public void CheckNearEnemiesAndStrike()
    {
        // Only enemies under EnemyParent are candidates. Bosses, cursed hearts and Mandra types
        // are left out, along with their subclasses through IsAssignableFrom. Enemies at local y
        // 4.5 or above and dead enemies are also left out.
        Enemy[] allEnemies = GamePlayCtrl.Instance.EnemyParent.GetComponentsInChildren<Enemy>();
        if (allEnemies != null)
        {
            System.Collections.Generic.List<Enemy> LightningStrikeAbleEnemies =
                new System.Collections.Generic.List<Enemy>();

            for (int i = 0; i < allEnemies.Length; i++)
            {
                if (typeof(EnemyBoss).IsAssignableFrom(allEnemies[i].GetType()))
                {
                    continue;
                }

                if (typeof(EnemyCursedHeart).IsAssignableFrom(allEnemies[i].GetType()))
                {
                    continue;
                }

                if (typeof(EnemyMandra).IsAssignableFrom(allEnemies[i].GetType()))
                {
                    continue;
                }

                if (allEnemies[i].transform.localPosition.y >= 4.5f)
                {
                    continue;
                }

                if (!allEnemies[i].HasDead())
                {
                    LightningStrikeAbleEnemies.Add(allEnemies[i]);
                }
            }

            if (LightningStrikeAbleEnemies.Count > 0)
            {
                int targetIdx = RandomUtil.RandomIdx(LightningStrikeAbleEnemies.Count, false);
                Enemy target = LightningStrikeAbleEnemies[targetIdx];


                // The strike fires from the chosen enemy's world position, so the bullet starts on
                // the target.
                Gun.BulletLauchStartPoint = target.transform.position;
                Gun.Fire();
            }
        }

    }
    
    public override void UseAbility()
    {
        base.UseAbility();
        StartRun();
    }


    /// <summary>
    /// CancelInvoke comes first, so a restart replaces the running repeat instead of adding a
    /// second one. The first strike runs at once, then one every Interval seconds.
    /// </summary>
    public void StartRun()
    {
        this.CancelInvoke();
        this.InvokeRepeating("CheckNearEnemiesAndStrike", 0, this.Interval);
    }
}


public class AbilityLightningStrikeLv2 : Ability
{
    public override void UseAbility()
    {
        base.UseAbility();
        // Upgrades change level one's gun and interval rather than their own; here that is Att 250
        // every 6 s. StartRun restarts the repeat so the new interval applies at once.
        GamePlayCtrl.Instance.Player.AbilityPacakge.LightningStrikeLv1.Gun.Att = 250;
        GamePlayCtrl.Instance.Player.AbilityPacakge.LightningStrikeLv1.Interval = 6f;
        GamePlayCtrl.Instance.Player.AbilityPacakge.LightningStrikeLv1.StartRun();
    }
}


public class AbilityLightningStrikeLv3 : Ability
{
    public override void UseAbility()
    {
        base.UseAbility();
        // Level three sets Att 300 every 3 s in the same way. Level one is not discarded, because
        // its repeat does the striking.
        GamePlayCtrl.Instance.Player.AbilityPacakge.LightningStrikeLv1.Gun.Att = 300;
        GamePlayCtrl.Instance.Player.AbilityPacakge.LightningStrikeLv1.Interval = 3f;
        GamePlayCtrl.Instance.Player.AbilityPacakge.LightningStrikeLv1.StartRun();
    }
}


///////////////////////////////////////
//Lv2
public class AbilityAutoProtectLv2 : AbilityAutoProtectLv1
{
    public override void UseAbility()
    {
        base.UseAbility();
        GamePlayCtrl.Instance.Player.AbilityPacakge.AutoProtectLv1.DiscardAbility();
    }
}


public class AbilityCriticalLv2 : AbilityCriticalLv1
{
    public override void UseAbility()
    {
        base.UseAbility();
        GamePlayCtrl.Instance.Player.AbilityPacakge.CriticalLv1.DiscardAbility();
    }
}


public class AbilityDeadBoomLv2 : AbilityDeadBoomLv1
{
    public override void UseAbility()
    {
        base.UseAbility();
    }
}


public class AbilityCrazyMissZLv1 : Ability
{
    public override void UseAbility()
    {
        base.UseAbility();
        // Switches the mine bomb gun to the bullet named ZumaBulletLv2; nothing in this class
        // switches it back on discard.
        GamePlayCtrl.Instance.Player.GunPackage.MineBombGun.BulletName = "ZumaBulletLv2";
    }
}


//Lv3
public class AbilityCriticalLv3 : AbilityCriticalLv1
{
    public override void UseAbility()
    {
        base.UseAbility();
        GamePlayCtrl.Instance.Player.AbilityPacakge.CriticalLv1.DiscardAbility();
        GamePlayCtrl.Instance.Player.AbilityPacakge.CriticalLv2.DiscardAbility();
    }
}


public class AbilityDeadBoomLv3 : AbilityDeadBoomLv1
{
    public override void UseAbility()
    {
        base.UseAbility();
    }
}


public class AbilityDeathProtectLv1 : Ability
{
    /// <summary>
    /// One-shot flag: SetNotUsable clears it, and nothing in this class sets it again.
    /// </summary>
    public bool IsUsable = true;
    public SpriteRenderer ShieldSR;

    /// <summary>
    /// Resets the shield to opaque red at scale 1. Over 1.2 s it then grows to scale 2 while fading
    /// out, and it is hidden when the fade ends.
    /// </summary>
    public void ShowShieldAnim()
    {
        ShieldSR.gameObject.SetActive(true);
        ShieldSR.color = new Color(1, 0, 0, 1);
        ShieldSR.transform.localScale = Vector3.one;

        ShieldSR.transform.DOScale(2, 1.2f);
        ShieldSR.DOFade(0, 1.2f).OnComplete(() =>
        {
            ShieldSR.gameObject.SetActive(false);
        });
    }


    public void SetNotUsable()
    {
        this.IsUsable = false;
    }
}
