/*
 * Holds references to the gun and shared sound-effect controllers and plays them by name. Callers
 * pass a short name, and GetGunSoundEffectCtrl or GetCommonSoundEffectCtrl maps it with an exact
 * string switch to one of the public fields, which Unity serializes so they can be set on the
 * object. The Play methods then forward to that controller. PlayCommonSoundEffectFullName instead
 * walks the child hierarchy under this object by a dotted path and plays the CommSoundFXCtrl at
 * the end. A missing gun sound is skipped silently, while a missing common sound is logged as an
 * error.
 */
using UnityEngine;
using DG.Tweening;

public class SoundEffectObjMgr : MonoBehaviour
{
    // gun sound
    public GunSoundEffectCtrl RifleSE;

    public GunSoundEffectCtrl UziGunSE;

    public GunSoundEffectCtrl MachineGunSE;

    public GunSoundEffectCtrl ShotGunSE;

    public GunSoundEffectCtrl SniperGunSE;

    public GunSoundEffectCtrl AssaultRifleGunSE;

    public GunSoundEffectCtrl MineBombGunSE;

    public GunSoundEffectCtrl MineBombTriggerGunSE;

    public GunSoundEffectCtrl ZumaTriggerGunSE;

    public GunSoundEffectCtrl LaserGunSE;

    public GunSoundEffectCtrl HammerGunSE;

    public GunSoundEffectCtrl FlameGunSE;

    public GunSoundEffectCtrl BazukaGunSE;

    public GunSoundEffectCtrl BazukaTriggerGunSE;

    public GunSoundEffectCtrl LaserMachineGunSE;

    public GunSoundEffectCtrl LaserAssaultRifleGunSE;

    public GunSoundEffectCtrl LaserCannonGunSE;

    public GunSoundEffectCtrl TriBladeGunSE;

    public GunSoundEffectCtrl CrossbowSE;

    public GunSoundEffectCtrl TriCrossbowSE;

    public GunSoundEffectCtrl SuperHeavyMachinegunSE;

    public GunSoundEffectCtrl SoulExplosionTriggerGunSE;

    public GunSoundEffectCtrl LightningBallSE;

    public GunSoundEffectCtrl MacheteNearSE;

    public GunSoundEffectCtrl SwordSlashGunSE;

    public GunSoundEffectCtrl DrillGunSE;

    public GunSoundEffectCtrl ElectricFenceGunSE;

    public GunSoundEffectCtrl GrenadeGunSE;

    public GunSoundEffectCtrl GrenadeTriggerGunSE;

    public GunSoundEffectCtrl RifleXSE;

    // common sound 
    public CommSoundFXCtrl HitOnBodyFleshSE;

    public CommSoundFXCtrl HitOnDirtSE;

    public CommSoundFXCtrl HitOnGrassSE;

    public CommSoundFXCtrl HitOnBodyShellSE;

    public CommSoundFXCtrl HitToDieSE;

    public CommSoundFXCtrl HitOnWetSE;

    public CommSoundFXCtrl HitOnGlassSE;

    public CommSoundFXCtrl HitOnMetalSE;

    public CommSoundFXCtrl FlameHitOnBodySE;

    public CommSoundFXCtrl ExplosionBigSE;

    public CommSoundFXCtrl SkillFlashLightSE;

    public CommSoundFXCtrl SkillSelfProtectSE;

    public CommSoundFXCtrl SkillCircularSawSE;

    public CommSoundFXCtrl SkillAlugenSE;

    public CommSoundFXCtrl SkillAlugenBadSE;

    public CommSoundFXCtrl SkillGodModeSE;

    public CommSoundFXCtrl SkillLaserCannonSE;

    public CommSoundFXCtrl SkillLightningBallBigSE;

    public CommSoundFXCtrl SkillTrapHitSE;

    public CommSoundFXCtrl SkillShockWaveSE;

    public CommSoundFXCtrl BigRoundExplosionSE;

    public CommSoundFXCtrl Enemy006GrowlSE;

    public CommSoundFXCtrl Enemy010LaughSE;

    public CommSoundFXCtrl Enemy016RoarSE;

    public CommSoundFXCtrl Enemy009WoooSE;

    public CommSoundFXCtrl Enemy024HurtSE;

    public CommSoundFXCtrl Enemy024AttackSE;

    public CommSoundFXCtrl Enemy024DeadSE;

    public CommSoundFXCtrl Enemy027GrowlSE;

    public CommSoundFXCtrl Enemy032WoooSE;

    public CommSoundFXCtrl Enemy037ComeOutSE;

    public CommSoundFXCtrl Enemy040FlySE;

    public CommSoundFXCtrl Enemy044EnterSE;

    public CommSoundFXCtrl Enemy044DeadSE;

    public CommSoundFXCtrl EnemyPunkMissileLaunchSE;

    public CommSoundFXCtrl EnemyPunkMissileDeadSE;
    
    public CommSoundFXCtrl BossLizardEnterSE;

    public CommSoundFXCtrl BossLizardHurtSE;

    public CommSoundFXCtrl BossLizardCircleSE;

    public CommSoundFXCtrl BossLizardDeathSE;

    public CommSoundFXCtrl BossWolfKingEnterSE;
    public CommSoundFXCtrl BossWolfKingDashSE;
    public CommSoundFXCtrl BossWolfKingDeadSE;
    public CommSoundFXCtrl BossWolfKingSummonSE;
    public CommSoundFXCtrl BossWolfKingHitBadSE;
    public CommSoundFXCtrl BossWolfKingStepSE;
    public CommSoundFXCtrl BossWolfKingJumpSE;
    public CommSoundFXCtrl BossWolfKingCircleRunSE;

    public CommSoundFXCtrl BossMillipedeEnterSE;
    public CommSoundFXCtrl BossMillipedeFocusSE;
    public CommSoundFXCtrl BossMillipedeAttackReleaseSE;
    public CommSoundFXCtrl BossMillipedeHurtSE;
    public CommSoundFXCtrl BossMillipedeTiredSE;
    public CommSoundFXCtrl BossMillipedeDeathSE;

    public CommSoundFXCtrl BossPunkEnterSE;
    public CommSoundFXCtrl BossPunkDeadSE;
    public CommSoundFXCtrl BossPunkStateChangeSE;
    public CommSoundFXCtrl BossPunkBadDamagedSE;
    public CommSoundFXCtrl BossPunkConMissileSE;
    public CommSoundFXCtrl BossPunkDrillSE;
    public CommSoundFXCtrl BossPunkDrillAttackEFSE;
    public CommSoundFXCtrl BossPunkSummonSE;
    public CommSoundFXCtrl BossPunkLaserProtectSE;
    public CommSoundFXCtrl BossPunkPlayerHitNormalSE;
    public CommSoundFXCtrl BossPunkPlayerHitTwoSE;
    public CommSoundFXCtrl BossPunkPlayerHitThreeSE;
    public CommSoundFXCtrl BossPunkPlayerHitLastHPSE;
    public CommSoundFXCtrl BossPunkPlayerHitDeadSE;

    public CommSoundFXCtrl SekiroDartSE;
    public CommSoundFXCtrl SekiroDashStartSE;
    public CommSoundFXCtrl SekiroFSSE;
    public CommSoundFXCtrl SekiroNearAttackStartSE;
    public CommSoundFXCtrl SekiroNearAttackDoingSE;
    public CommSoundFXCtrl SekiroPaperSE;
    public CommSoundFXCtrl SekiroWoodSE;

    public CommSoundFXCtrl ChestStepSE;
    public CommSoundFXCtrl ChestFireSE;
    public CommSoundFXCtrl ChestDeadSE;
    public CommSoundFXCtrl Enemy014StoneBreakSE;
    public CommSoundFXCtrl Enemy015StoneBreakBigSE;
    public CommSoundFXCtrl Enemy024StoneBreakMidSE;
    public CommSoundFXCtrl Enemy033GlassBrokenSE;
    public CommSoundFXCtrl Enemy037ComeOutStoneSE;
    public CommSoundFXCtrl Enemy039BrokenSE;
    public CommSoundFXCtrl Enemy041RockFallSE;

    public CommSoundFXCtrl BigStepsSE;
    public CommSoundFXCtrl PlayerGunSwitchSE;
    public CommSoundFXCtrl PlayerAlertBeepSE;


    /// <summary>
    /// Matching is exact and case-sensitive, so "RifleGun" matches but "riflegun" does not. An
    /// unknown name returns null. A matched field that was never set also compares equal to null
    /// under Unity's equality, and PlayGunShotSound treats both cases the same way.
    /// </summary>
    public GunSoundEffectCtrl GetGunSoundEffectCtrl(string name)
    {
        switch (name)
        {
            // Case strings are the weapon names callers pass in. Most are the field name without the
            // trailing "SE"; the exceptions are "RifleGun" (RifleSE) and "RifleXGun" (RifleXSE).
            case "RifleGun":
                return this.RifleSE;
            case "UziGun":
                return this.UziGunSE;
            case "MachineGun":
                return this.MachineGunSE;
            case "ShotGun":
                return this.ShotGunSE;
            case "SniperGun":
                return this.SniperGunSE;
            case "AssaultRifleGun":
                return this.AssaultRifleGunSE;
            // "TrapGun" falls through to the "MineBombGun" case, so both names return the same
            // MineBombGunSE controller.
            case "TrapGun":
            case "MineBombGun":
                return this.MineBombGunSE;
            case "MineBombTriggerGun":
                return this.MineBombTriggerGunSE;
            case "ZumaTriggerGun":
                return this.ZumaTriggerGunSE;
            case "LaserGun":
                return this.LaserGunSE;
            case "HammerGun":
                return this.HammerGunSE;
            case "FlameGun":
                return this.FlameGunSE;
            case "BazukaGun":
                return this.BazukaGunSE;
            case "BazukaTriggerGun":
                return this.BazukaTriggerGunSE;
            case "LaserMachineGun":
                return this.LaserMachineGunSE;
            case "LaserAssaultRifleGun":
                return this.LaserAssaultRifleGunSE;
            case "LaserCannonGun":
                return this.LaserCannonGunSE;
            case "TriBladeGun":
                return this.TriBladeGunSE;
            case "Crossbow":
                return this.CrossbowSE;
            case "TriCrossbow":
                return this.TriCrossbowSE;
            case "SuperHeavyMachinegun":
                return this.SuperHeavyMachinegunSE;
            case "SoulExplosionTriggerGun":
                return this.SoulExplosionTriggerGunSE;
            case "LightningBall":
                return this.LightningBallSE;
            case "MacheteNear":
                return this.MacheteNearSE;
            case "SwordSlashGun":
                return this.SwordSlashGunSE;
            case "DrillGun":
                return this.DrillGunSE;
            case "ElectricFenceGun":
                return this.ElectricFenceGunSE;
            case "GrenadeGun":
                return this.GrenadeGunSE;
            case "GrenadeTriggerGun":
                return this.GrenadeTriggerGunSE;
            case "RifleXGun":
                return this.RifleXSE;
        }

        // Reached for every name without a case, including null, because a switch on a null string
        // matches no case label.
        return null;
    }

    /// <summary>
    /// Does nothing, and logs nothing, when the name is unknown or the field is unset. isFirstShot
    /// is passed on unchanged, and its effect is decided inside GunSoundEffectCtrl.PlayShotSound.
    /// </summary>
    public void PlayGunShotSound(string name, bool isFirstShot = false)
    {
        GunSoundEffectCtrl gs = GetGunSoundEffectCtrl(name);
        if (gs == null)
        {
            return;
        }

        // Only reached with a non-null controller, because the early return keeps a missing sound
        // from throwing here.
        gs.PlayShotSound(isFirstShot);
    }

    /// <summary>
    /// Returns null for unknown names and uses the same exact, case-sensitive matching as the gun
    /// lookup, so "hitondirt" misses. PlayCommonSoundEffect and PlayCommonLoopSoundEffect both
    /// depend on this lookup.
    /// </summary>
    public CommSoundFXCtrl GetCommonSoundEffectCtrl(string name)
    {
        // Case order carries no meaning because every label is a distinct string, and C# rejects
        // duplicate case labels at compile time.
        switch (name)
        {
            case "HitOnBodyFlesh":
                return this.HitOnBodyFleshSE;
            case "HitOnDirt":
                return this.HitOnDirtSE;
            case "HitOnGrass":
                return this.HitOnGrassSE;
            case "HitOnBodyShell":
                return this.HitOnBodyShellSE;
            case "HitToDie":
                return this.HitToDieSE;
            case "HitOnWet":
                return this.HitOnWetSE;
            case "HitOnGlass":
                return this.HitOnGlassSE;
            case "HitOnMetal":
                return this.HitOnMetalSE;
            case "FlameHitOnBody":
                return this.FlameHitOnBodySE;
            case "ExplosionBig":
                return this.ExplosionBigSE;
            case "SkillFlashLight":
                return this.SkillFlashLightSE;
            case "SkillSelfProtect":
                return this.SkillSelfProtectSE;
            case "SkillCircularSaw":
                return this.SkillCircularSawSE;
            case "SkillAlugen":
                return this.SkillAlugenSE;
            case "SkillAlugenBad":
                return this.SkillAlugenBadSE;
            case "SkillGodMode":
                return this.SkillGodModeSE;
            case "SkillLaserCannon":
                return this.SkillLaserCannonSE;
            case "SkillLightningBallBig":
                return this.SkillLightningBallBigSE;
            case "SkillTrapHit":
                return this.SkillTrapHitSE;
            case "SkillShockWave":
                return this.SkillShockWaveSE;
            case "BigRoundExplosion":
                return this.BigRoundExplosionSE;
            case "Enemy006Growl":
                return this.Enemy006GrowlSE;
            case "Enemy010Laugh":
                return this.Enemy010LaughSE;
            case "Enemy016Roar":
                return this.Enemy016RoarSE;
            case "Enemy009Wooo":
                return this.Enemy009WoooSE;
            case "Enemy024Hurt":
                return this.Enemy024HurtSE;
            case "Enemy024Dead":
                return this.Enemy024DeadSE;
            case "Enemy024Attack":
                return this.Enemy024AttackSE;
            case "Enemy027Growl":
                return this.Enemy027GrowlSE;
            case "Enemy032Wooo":
                return this.Enemy032WoooSE;
            case "Enemy037ComeOut":
                return this.Enemy037ComeOutSE;
            case "Enemy040Fly":
                return this.Enemy040FlySE;
            case "Enemy044Enter":
                return this.Enemy044EnterSE;
            case "Enemy044Dead":
                return this.Enemy044DeadSE;
            case "EnemyPunkMissileLaunch":
                return this.EnemyPunkMissileLaunchSE;
            case "EnemyPunkMissileDead":
                return this.EnemyPunkMissileDeadSE;
            case "BossLizardEnter":
                return this.BossLizardEnterSE;
            case "BossLizardHurt":
                return this.BossLizardHurtSE;
            case "BossLizardCircle":
                return this.BossLizardCircleSE;
            case "BossLizardDeath":
                return this.BossLizardDeathSE;
            case "BossWolfKingEnter":
                return this.BossWolfKingEnterSE;
            case "BossWolfKingDash":
                return this.BossWolfKingDashSE;
            case "BossWolfKingDead":
                return this.BossWolfKingDeadSE;
            case "BossWolfKingSummon":
                return this.BossWolfKingSummonSE;
            case "BossWolfKingHitBad":
                return this.BossWolfKingHitBadSE;
            case "BossWolfKingStep":
                return this.BossWolfKingStepSE;
            case "BossWolfKingJump":
                return this.BossWolfKingJumpSE;
            case "BossWolfKingCircleRun":
                return this.BossWolfKingCircleRunSE;
            case "BossMillipedeEnter":
                return this.BossMillipedeEnterSE;
            case "BossMillipedeFocus":
                return this.BossMillipedeFocusSE;
            case "BossMillipedeAttackRelease":
                return this.BossMillipedeAttackReleaseSE;
            case "BossMillipedeHurt":
                return this.BossMillipedeHurtSE;
            case "BossMillipedeTired":
                return this.BossMillipedeTiredSE;
            case "BossMillipedeDeath":
                return this.BossMillipedeDeathSE;
            case "BossPunkEnter":
                return this.BossPunkEnterSE;
            case "BossPunkDead":
                return this.BossPunkDeadSE;
            case "BossPunkStateChange":
                return this.BossPunkStateChangeSE;
            case "BossPunkBadDamaged":
                return this.BossPunkBadDamagedSE;
            case "BossPunkConMissile":
                return this.BossPunkConMissileSE;
            case "BossPunkDrill":
                return this.BossPunkDrillSE;
            case "BossPunkDrillAttackEF":
                return this.BossPunkDrillAttackEFSE;
            case "BossPunkSummon":
                return this.BossPunkSummonSE;
            case "BossPunkLaserProtect":
                return this.BossPunkLaserProtectSE;
            case "BossPunkPlayerHitNormal":
                return this.BossPunkPlayerHitNormalSE;
            case "BossPunkPlayerHitTwo":
                return this.BossPunkPlayerHitTwoSE;
            case "BossPunkPlayerHitThree":
                return this.BossPunkPlayerHitThreeSE;
            case "BossPunkPlayerHitLastHP":
                return this.BossPunkPlayerHitLastHPSE;
            case "BossPunkPlayerHitDead":
                return this.BossPunkPlayerHitDeadSE;
            case "SekiroDart":
                return this.SekiroDartSE;
            case "SekiroDashStart":
                return this.SekiroDashStartSE;
            case "SekiroFS":
                return this.SekiroFSSE;
            case "SekiroNearAttackStart":
                return this.SekiroNearAttackStartSE;
            case "SekiroNearAttackDoing":
                return this.SekiroNearAttackDoingSE;
            case "SekiroPaper":
                return this.SekiroPaperSE;
            case "SekiroWood":
                return this.SekiroWoodSE;
            case "ChestStep":
                return this.ChestStepSE;
            case "ChestFire":
                return this.ChestFireSE;
            case "ChestDead":
                return this.ChestDeadSE;
            case "Enemy014StoneBreak":
                return this.Enemy014StoneBreakSE;
            case "Enemy015StoneBreakBig":
                return this.Enemy015StoneBreakBigSE;
            case "Enemy024StoneBreakMid":
                return this.Enemy024StoneBreakMidSE;
            case "Enemy033GlassBroken":
                return this.Enemy033GlassBrokenSE;
            case "Enemy037ComeOutStone":
                return this.Enemy037ComeOutStoneSE;
            case "Enemy039Broken":
                return this.Enemy039BrokenSE;
            case "Enemy041RockFall":
                return this.Enemy041RockFallSE;
            case "BigSteps":
                return this.BigStepsSE;
            case "PlayerGunSwitch":
                return this.PlayerGunSwitchSE;
            case "PlayerAlertBeep":
                return this.PlayerAlertBeepSE;
        }
        // Returned for any name without a case, including null. The play methods turn this into a
        // logged error.
        return null;
    }

    /// <summary>
    /// Logs the requested name when nothing is found, so a misspelled name from a caller shows up
    /// in the console. useClone is forwarded unchanged to CommSoundFXCtrl.PlaySound.
    /// </summary>
    public void PlayCommonSoundEffect(string name, bool useClone = false)
    {
        CommSoundFXCtrl commSouFX = GetCommonSoundEffectCtrl(name);
        if (commSouFX == null)
        {
            Debug.LogError("can not get CommSoundFXCtrl:" + name);
            return;
        }

        commSouFX.PlaySound(useClone);
    }

    /// <summary>
    /// Uses the same lookup and error handling as PlayCommonSoundEffect but always passes false for
    /// useClone. Nothing in this method sets looping, so the result matches
    /// PlayCommonSoundEffect(name) with its default argument.
    /// </summary>
    public void PlayCommonLoopSoundEffect(string name)
    {
        CommSoundFXCtrl commSouFX = GetCommonSoundEffectCtrl(name);
        if (commSouFX == null)
        {
            Debug.LogError("can not get CommSoundFXCtrl:" + name);
            return;
        }

        commSouFX.PlaySound(false);
    }

    /// <summary>
    /// Walks the path one segment at a time from this object. For example, "Boss.Lizard" looks up
    /// child "Boss", then its child "Lizard", and plays the CommSoundFXCtrl found there. fullname
    /// must not be null, since Split is called on it directly. Unlike the other play methods it
    /// needs no field or case, only a matching object hierarchy.
    /// </summary>
    public void PlayCommonSoundEffectFullName(string fullname, bool useClone = false)
    {
        string[] segments = fullname.Split('.');
        if (segments.Length == 0)
        {
            return;
        }

        // Starting at the manager's own transform makes the path relative to this object, not to
        // the scene root.
        Transform node = this.transform;
        for (int i = 0; i < segments.Length; i++)
        {
            // Transform.Find with a plain name checks only the direct children of node, so each
            // segment must name an immediate child of the previous one. The first missing segment
            // logs an error and stops without playing anything.
            Transform child = node.Find(segments[i]);
            if (child == null)
            {
                Debug.LogError("can not find sound to play");
                return;
            }

            node = child;
        }

        // The component must sit on the last node itself. A CommSoundFXCtrl on a parent or child
        // of that node is not found by GetComponent.
        CommSoundFXCtrl commSouFX = node.GetComponent<CommSoundFXCtrl>();
        if (commSouFX == null)
        {
            Debug.LogError("can not get CommSoundFXCtrl:" + this.name);
            return;
        }

        commSouFX.PlaySound(useClone);
    }
}
