/*
 * Runs the defended hero: it owns hit points, the current gun and the gun, skill and ability
 * packages, and turns input calls and 2D trigger contacts into firing, gun switching and damage.
 * Fire, StopFire and SwitchGun share State and a switch cooldown, so a gun swap in the middle of a
 * burst stops the old gun and then calls StopFire and Fire. Trigger contacts from enemies, body
 * parts, shells, enemy bullets and undead things reach OnHit. OnHit raises a damage-protection
 * flag and lets god mode, auto protect or death protect cancel the hit. It then either schedules
 * ResumeDamageState or calls OnDead, which saves stats and shows game over after a delay. A
 * repeating timer set in Start drives the warning lights from the nearest enemy's distance.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Rewired;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;

public class GuardPlayer : MonoBehaviour {
    public enum EHPProgress {
        Full,
        Mid,
        Low,
        Dead,
    }

    public enum EState {
        Idle,
        Shooting,
        Dead,
    }
    
    #region Member
    /// <summary>
    /// Upper bound for CurrentHP; RestoreHP clamps to it and MaxHPPlus raises it together with
    /// CurrentHP.
    /// </summary>
    public ObscuredInt MaxHP = 3;
    /// <summary>
    /// Set to MaxHP in Start; OnHit lowers it by one per damaging hit and clamps it at 0, and
    /// HasDead treats 0 or less as dead.
    /// </summary>
    public ObscuredInt CurrentHP;
    public EHPProgress HPProgress;

    public EState State;

    /// <summary>
    /// Seconds after a survived hit before ResumeDamageState clears IsOnDamageProtection; hits in
    /// that window return early in OnHit.
    /// </summary>
    public float DamageProtectionDuration = 1f;
    /// <summary>
    /// Set by every OnHit that gets past the check, even if the hit is then avoided; after a fatal
    /// hit nothing clears it, so later hits return early.
    /// </summary>
    public bool IsOnDamageProtection = false;

    public Gun CurrGun;
    public GuardPlayerGunPackage GunPackage;

    public GuardPlayerSkillPackage SkillPackage;
    public GuardPlayerAbilityPackage AbilityPacakge;

    public GuardPlayerLed Led;

    /// <summary>
    /// Filled only on a fatal hit, from the enemy that dealt it; stays null when no enemy is known,
    /// as with undead things.
    /// </summary>
    public SpriteRenderer KilledBySR = null;
    public string KilledByWrapName = null;

    /// <summary>
    /// Every ability item passed to AddAbilityItemToLogList, duplicates included, in order of
    /// adding.
    /// </summary>
    protected List<AbilityItem> _usedAbilityLogList = new List<AbilityItem>();

    /// <summary>
    /// StopFire resets both flags to false.
    /// </summary>
    public bool InputFireSlot0Firing = false;
    public bool InputFireSlot1Firing = false;

    /// <summary>
    /// Time.time deadline before which Fire does nothing; -1 means no deadline. SwitchGun sets it
    /// and StopFire clears it.
    /// </summary>
    protected float switchFireCDAt = -1f;

    /// <summary>
    /// Raised by StartSkillForbidden and lowered by CheckAndCancelSkillForbidden.
    /// </summary>
    public bool IsSkillForbidden = false;
    #endregion

    #region Implementation
    /// <summary>
    /// CurrentHP must be set here before any hit arrives, since HasDead reads it. A gun already
    /// assigned in the inspector takes priority over the package's current one.
    /// </summary>
    private void Start() {
        CurrentHP = MaxHP;

        if(CurrGun == null) CurrGun = GunPackage.GetCurrentGun();

        // Polls the lights every 0.05 s, starting 1 s after Start.
        InvokeRepeating("CheckAndDispPlayerLed", 1f, 0.05f);

        Led.Reset();
    }

    private void Update() {
    }

    public void Aim() {
        // Fire and SwitchGun call this so the gun shoots at the light sector's current aim point.
        CurrGun.ShootTarget = GamePlayCtrl.Instance.LightSector.ShootAtPoint;
    }

    public void Fire() {
        // The first check skips the time comparison when no deadline is set.
        if ((switchFireCDAt > 0f) && (switchFireCDAt > Time.time)) return;

        // Fire acts only on the change from Idle to Shooting, so repeated calls while shooting do
        // nothing until StopFire returns the state to Idle.
        if(State == EState.Idle) {
            State = EState.Shooting;

            if(CurrGun != null) {
                Aim();
                CurrGun.Fire();
            }

            // The double-gun copy fires only while that skill is running and has a copy; StopFire
            // mirrors this check.
            if(SkillPackage.DoubleGun.State == Skill.EState.Running && SkillPackage.DoubleGun.CopyGun != null) {
                SkillPackage.DoubleGun.CopyGun.Fire();
            }

            if(AbilityPacakge.GunFireLv1.IsUsing()) AbilityPacakge.GunFireLv1.StartFire();
        }
    }

    public void StopFire() {
        // With the cooldown cleared here, a later Fire is gated only by State.
        switchFireCDAt = -1f;

        State = EState.Idle;

        if(CurrGun != null) CurrGun.StopFire();

        if(SkillPackage.DoubleGun.State == Skill.EState.Running && SkillPackage.DoubleGun.CopyGun != null) {
            SkillPackage.DoubleGun.CopyGun.StopFire();
        }

        if(AbilityPacakge.GunFireLv1.IsUsing()) AbilityPacakge.GunFireLv1.StopFire();

        InputFireSlot0Firing = false;
        InputFireSlot1Firing = false;
    }

    public void SwitchGun() {
        //double gun skill will block the switch
        if(SkillPackage.DoubleGun.State == Skill.EState.Running) return;

        // Switching needs both slots filled; with one gun there is nothing to swap to.
        if(GunPackage.Slot0 == null || GunPackage.Slot1 == null) return;

        // Captured before the old gun is stopped, because the restart block below depends on
        // whether a burst was in progress.
        var isFiring = State == EState.Shooting;

        // Stops the old gun directly; State stays Shooting until the restart block below.
        if(CurrGun != null) CurrGun.StopFire();

        GunPackage.SwitchGun();

        CurrGun = GunPackage.GetCurrentGun();

        Aim();

        if(GunPackage.GetFreeSlotIdx() == -1) GamePlayCtrl.Instance.SoundEffectOM.PlayCommonSoundEffect("PlayerGunSwitch");

        UICanvas.Instance.PanelGamePlay.RefreshFireAndSwitch();

        if(AbilityPacakge.GunFireLv1.IsUsing()) AbilityPacakge.GunFireLv1.StartStopTick();

        // StopFire resets State to Idle and clears the cooldown; a fresh 0.3 s cooldown is then
        // set before Fire is called.
        if(isFiring) {
            StopFire();
            switchFireCDAt = Time.time + 0.3f;
            Fire();
        }
    }

    public void SwitchToGunSlot(int slot) {
        // Swaps only when the requested slot isn't the one in use, so asking for the current slot
        // does nothing; all SwitchGun guards still apply.
        if(GunPackage.GetUseSlot() != slot) SwitchGun();
    }

    public bool CanFireAtSlot(int slot) {
        Debug.Log( GunPackage.GetGunBySlot(slot) );

        return GunPackage.GetGunBySlot(slot) != null;
    }

    public void UseSkillAtSlot(int slotIdx) {
        SkillPackage.UseSkillAt(slotIdx);
    }

    /// <summary>
    /// Distance runs from the world origin to the enemy centre, minus half its scaled sprite
    /// height. Example: an enemy at magnitude 3.0 with sprite height 1.0 and y scale 1.2 gives 3.0
    /// − 0.6 = 2.4. That is within 2.5, so the warning runs. At 1.6 or less the alert wins; with no
    /// enemy or beyond 2.5 the lights return to normal.
    /// </summary>
    public void CheckAndDispPlayerLed() {
        var enemy = GamePlayCtrl.Instance.EnemyParent.GetNearestEnemy();
        if(enemy != null) {
            var dis = enemy.transform.position.magnitude - enemy.SR.sprite.bounds.size.y * enemy.transform.localScale.y / 2f;
            if(dis <= 1.6f) {
                //alert
                Led.RunAlert();
                return;
            }else if(dis <= 2.5f) {
                //warning
                Led.RunWarning();
                return;
            }
        }

        //normal
        Led.RunNormal();
    }

    public void RestoreHPFull() {
        CurrentHP = MaxHP;
    }

    /// <summary>
    /// Adds cnt, clamps to MaxHP and redraws the HP area. With MaxHP 3, CurrentHP 2 and cnt 5, the
    /// result is 3.
    /// </summary>
    public void RestoreHP(int cnt) {
        CurrentHP = CurrentHP + cnt;

        if(CurrentHP > MaxHP) CurrentHP = MaxHP;

        UICanvas.Instance.PanelGamePlay.HPArea.Refresh();
    }
    #endregion

    #region Callback

    public bool HasDead() {
        return CurrentHP <= 0;
    }

    //enemy may be null
    public void OnHit(Enemy enemy, bool withEnemyOnTouch = true) {
        // The enemy's touch callback runs before the protection check, so it fires even for hits
        // that are then ignored.
        if(enemy != null) {
            Debug.Log("Enemy <"+enemy.name+"> Touched Player used:" + 
                (Time.time - enemy.GetAwakeTime())
            + " Sec");
            if(withEnemyOnTouch) enemy.OnTouchPlayer();
        }

        //Damage protection
        if(IsOnDamageProtection) {
            return;
        }

        // The flag is set before any avoidance check, so even an avoided hit starts the protection
        // window.
        IsOnDamageProtection = true;

        //Blade counter
        if(AbilityPacakge.TriBladeLv1.IsUsing()) {
            // Stopping and then starting restarts the blade ability on every hit that passes the
            // protection check.
            AbilityPacakge.TriBladeLv1.StopFire();
            AbilityPacakge.TriBladeLv1.StartFire();
        }

        // God mode only skips the damage; the later reactions, vibration and protection window
        // still run.
        bool godMode = SkillPackage.GodMode.State == Skill.EState.Running;

        //AutoProtect
        bool autoProtect = false;
        var auto = AbilityPacakge.GetUsingAutoProtect();
        // Random.Range with float bounds includes both ends, so a percent of 0.25 avoids about one
        // hit in four, and 1 avoids every hit.
        if(auto != null && UnityEngine.Random.Range(0f, 1f) <= (auto as AbilityAutoProtectLv1).GetPercent()) {
            autoProtect = true;

            //show the anim
            AbilityPacakge.AutoProtectLv1.ShowShieldAnim();
        }

        //DeathProtect
        bool deathProtect = false;
        //check if is the final hp and not using godmode and autoProtect then do death protect
        if(CurrentHP == 1 && !godMode && !autoProtect && AbilityPacakge.GetUsingDeathProtect() != null
            && AbilityPacakge.DeathProtectLv1.IsUsable) {
            // Death protect triggers only on the last HP point when neither god mode nor auto
            // protect applied, and SetNotUsable stops it from triggering again.
            AbilityPacakge.DeathProtectLv1.SetNotUsable();
            AbilityPacakge.DeathProtectLv1.ShowShieldAnim();
            deathProtect = true;
            // With MaxHP above 1 the hero gains a point here, and the decrement below is skipped in
            // this branch, so the hero rises to 2 HP.
            if(MaxHP > 1) CurrentHP++;

            UICanvas.Instance.PanelGamePlay.RefreshHPOnDamage();
        }

        //Damage
        if(!godMode && !autoProtect && !deathProtect) {
            CurrentHP--;
            // Glass heart in endless mode makes any damaging hit fatal.
            if(GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless && GamePlayCtrl.Instance.EndlessLevelMode.RuntimeExtra.GlassHeart) {
                CurrentHP = 0;
            }
            if(CurrentHP < 0) CurrentHP = 0;

            UICanvas.Instance.PanelGamePlay.OnDamageEffect.DispOnDamage();
            UICanvas.Instance.PanelGamePlay.RefreshHPOnDamage();

            GamePlayCtrl.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.InjuredCnt, 1);

            if(enemy != null) {
                // Vector3.Angle compares the aim point and the enemy position as directions from
                // the world origin; above 130 degrees the hit counts as from behind. Example: an
                // aim point straight up and an enemy straight down give 180 degrees.
                if(System.Math.Abs( Vector3.Angle(GamePlayCtrl.Instance.LightSector.ShootAtPoint.position, enemy.transform.position) ) > 130f) {
                    GamePlayCtrl.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.InjuredFromBehindCnt, 1);
                }
            }
        }else {
            //avoid the damage
            GamePlayCtrl.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.DefenseAvoidInjuryCnt, 1);
        }

        //check game over
        if(!HasDead()) {
            //auto use selftouch
            SkillPackage.UseSkillDirectly("SelfProtect");

            //selfProtectUp
            if(AbilityPacakge.SelfProtectUpLv1.IsUsing()) Invoke("UseSecondCenterWave", 0.4f);

            Camera.main.DOShakePosition(0.3f, 0.6f, 10, 90f); 

            //tutorial
            if(GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Mission && MissionModeCtrl.ToGoMissionNumber == 2) {
                UICanvas.Instance.TutorialCtrl.ShowTutorial("Mission2SelfProtection");
                UICanvas.Instance.TutorialCtrl.ShowTutorial("Mission2Led", 1.1f);
            }

            //Break the endless combo
            if(GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless) {
                GamePlayCtrl.Instance.EndlessLevelMode.SetNoDamageComboBroken();
            }

            // Only a survived hit schedules the end of protection; hits land again
            // DamageProtectionDuration seconds later.
            Invoke("ResumeDamageState", DamageProtectionDuration);
        }else {
            // On death the protection flag stays set, so later contacts return early.
            OnDead();
            if(enemy != null) {
                if(enemy.SR != null) KilledBySR = enemy.SR;
                KilledByWrapName = enemy.GetWrapName();
            }
        }

        // Vibration follows every hit that passed the protection check, fatal or not.
        Vibrate();
    }

    protected void UseSecondCenterWave() {
        // Checks the ability again because it may have ended in the 0.4 s since the hit.
        if(AbilityPacakge.SelfProtectUpLv1.IsUsing())AbilityPacakge.SelfProtectUpLv1.RunSecondWave();
    }
        

    public void ResumeDamageState() {
        IsOnDamageProtection = false;
    }

    /// <summary>
    /// Each overload resolves the owning enemy, which may be null, and forwards to the Enemy
    /// version.
    /// </summary>
    public void OnHit(EnemyBodyPart bodyPart, bool withEnemyOnTouch = true) { OnHit(bodyPart.Owner, withEnemyOnTouch); }
    public void OnHit(ShellBody bodyShell, bool withEnemyOnTouch = true) { OnHit(bodyShell.OwnerEnemy, withEnemyOnTouch); }
    public void OnHit(EnemyBullet eb, bool withEnemyOnTouch = true) { OnHit(eb.Owner, withEnemyOnTouch); }
    /// <summary>
    /// Undead things always pass a null enemy, so they never record a killer or count as a hit from
    /// behind.
    /// </summary>
    public void OnHit(UndeadThing ut, bool withEnemyOnTouch = false) { OnHit( (Enemy)null, false); }
    #endregion

    public void MaxHPPlus() {
        // Raises both values so the missing HP stays the same: 2 of 3 becomes 3 of 4.
        MaxHP++;
        CurrentHP++;
    }

    #region Utility
    public void Vibrate() {
        // Gives two vibrations 0.2 s apart, and only when the vibrate toggle is on.
        if(!ToggleVibrate.IsUsingVibrate()) return;

        Handheld.Vibrate();
        Invoke("VibrateDuration", 0.2f);
    }

    protected void VibrateDuration() {
        Handheld.Vibrate();
    }

    protected void OnDead() {
        GamePlayCtrl.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.DeadCnt, 1);
        // Play time is whole seconds since the start; the int cast drops the fraction.
        GamePlayCtrl.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.PlayTimeSecSum, (int)(Time.time - GamePlayCtrl.Instance.PlayStartTime));
        GamePlayCtrl.Instance.RuntimeStat.SaveCaches();
        // Stats are saved and play is marked invalid before the 0.4 s delay to the game over.
        GamePlayCtrl.Instance.ValidGamePlaying = false;

        Invoke("ShowGameOver", 0.4f);
    }

    protected void ShowGameOver() {
        GamePlayCtrl.Instance.DoGameOver();
    }

    protected void OnTriggerEnter2D(Collider2D collision) {
        // Each component type is checked on its own, so an object carrying several could call
        // OnHit more than once. The first call sets the protection flag, so later calls in the
        // same contact return early.
        var enemy = collision.gameObject.GetComponent<Enemy>();
        // The millipede boss and its body parts deal no contact damage here.
        if(enemy != null && !HasDead() && !(enemy is BossMillipede)) {
            OnHit(enemy);
        }

        var bodyPart = collision.gameObject.GetComponent<EnemyBodyPart>();
        if(bodyPart != null && !HasDead()) {
            if(!(bodyPart.Owner != null && (bodyPart.Owner is BossMillipede)) ) OnHit(bodyPart);
        }

        var shell = collision.gameObject.GetComponent<ShellBody>();
        if(shell != null) { 
            Debug.Log("Damage by Shell");
            if(!HasDead()) OnHit(shell);
        }

        var enemyBullet = collision.gameObject.GetComponent<EnemyBullet>();
        if(enemyBullet != null) {
            Debug.Log("Damage by enemyBullet");
            if(!HasDead()) OnHit(enemyBullet);
        }

        var ud = collision.gameObject.GetComponent<UndeadThing>();
        if(ud != null) {
            Debug.Log("Damage by UndeadThing");
            if(!HasDead()) OnHit(ud);
        }
    }
    #endregion

    public bool IsThisBulletCritical() {
        // Levels are tried from 1 upward, so the lowest level in use decides; GetUsingCritical in
        // the package tries from 3 down, and both pick the same level when only one is in use.
        if(AbilityPacakge.CriticalLv1.IsUsing() ) {
            return AbilityPacakge.CriticalLv1.IsThisShotCritical();
        }else if(AbilityPacakge.CriticalLv2.IsUsing() ) {
            return AbilityPacakge.CriticalLv2.IsThisShotCritical();
        }else if(AbilityPacakge.CriticalLv3.IsUsing() ) {
            return AbilityPacakge.CriticalLv3.IsThisShotCritical();
        }

        return false;
    }

    /// <summary>
    /// A Thug gets a base of 0.45 in arcade or endless mode, and a skill CD ability in use adds its
    /// own percent, with Lv1 checked first. Example: a Thug with an ability returning 0.2 gets
    /// 0.65. No upper bound is applied.
    /// </summary>
    public float GetSkillCDReducePercent() {
        float basePercent = 0f;
        if(GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Arcade) {
            if(GamePlayCtrl.Instance.ArcadeLevelMode.Charactor == ArcadeLevelModeCtrl.ECharactor.Thug) {
                basePercent = 0.45f;
            }
        }else if(GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless) {
            if(GamePlayCtrl.Instance.EndlessLevelMode.Charactor == ArcadeLevelModeCtrl.ECharactor.Thug) {
                basePercent = 0.45f;
            }
        }

        if(AbilityPacakge.SkillCDLv1.IsUsing() ) {
            return AbilityPacakge.SkillCDLv1.GetCDReducePercent() + basePercent;
        }else if(AbilityPacakge.SkillCDLv2.IsUsing() ) {
            return AbilityPacakge.SkillCDLv2.GetCDReducePercent() + basePercent;
        }

        return basePercent;

    }

    public void AddAbilityItemToLogList(AbilityItem item) {
        _usedAbilityLogList.Add(item);

        // The AllLightOn stat is counted once, when the last of the three light items is added.
        if(_usedAbilityLogList.Count >= 3) {
            bool haveCenter = false;
            bool haveVision1 = false;
            bool haveVision2 = false;
            for(int i = 0; i < _usedAbilityLogList.Count; ++i) {
                if(_usedAbilityLogList[i] is AICenterLightLv1) haveCenter = true;
                if(_usedAbilityLogList[i] is AIVisionLv1) haveVision1 = true;
                if(_usedAbilityLogList[i] is AIVisionLv2) haveVision2 = true;
            }
            // The added item must itself be a light item, so adding any other item never bumps the
            // stat; each light item added while all three are listed bumps it again.
            if(haveCenter && haveVision1 && haveVision2 && (item is AICenterLightLv1 || item is AIVisionLv1 || item is AIVisionLv2)) GamePlayCtrl.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.AllLightOn, 1);
        }
    }

    public List<AbilityItem> GetUsedAbilityLogList() {
        // Returns the live list, not a copy, so a caller's changes affect the AllLightOn check.
        return _usedAbilityLogList;
    }

    public void StartSkillForbidden() {
        // CheckAndCancelSkillForbidden lowers the flag again once no living energy ball remains.
        IsSkillForbidden = true;
        UICanvas.Instance.PanelGamePlay.DoSkillForbidden();
    }

    public void CheckAndCancelSkillForbidden() {
        if(GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless) {
            // A pending next-forbidden flag in endless mode keeps skills blocked whatever the
            // energy balls do.
            if(GamePlayCtrl.Instance.EndlessLevelMode.RuntimeExtra.NextSkillForbbiden) return;
        }

        // GetComponentsInChildren returns an empty array when nothing matches and, by default,
        // skips inactive objects.
        var energyBalls = GamePlayCtrl.Instance.EnemyParent.GetComponentsInChildren<EnemyEnergyBall>();
        if(energyBalls == null || energyBalls.Length == 0) {
            IsSkillForbidden = false;
            UICanvas.Instance.PanelGamePlay.CancelSkillForbidden();
            return;
        }

        // Any energy ball still alive keeps skills blocked.
        for(int i = 0; i < energyBalls.Length; ++i)
            if(!energyBalls[i].HasDead()) return;

        //cancel
        IsSkillForbidden = false;
        UICanvas.Instance.PanelGamePlay.CancelSkillForbidden();
    }
}
