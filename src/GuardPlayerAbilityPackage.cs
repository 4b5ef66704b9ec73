/*
 * Holds one reference per ability and level, and answers which level of an ability family is in
 * use. Each GetUsing method asks its levels from the highest down and returns the first whose
 * IsUsing is true, or null when none is. GetUsingByName maps a family name to the matching method,
 * so a caller can look up an ability without naming its level. GuardPlayer also reads fields
 * directly, for example TriBladeLv1 and DeathProtectLv1.
 */
using UnityEngine;
using System;


/// <summary>
/// Serializable lets Unity store these fields inside the owning MonoBehaviour, so each can be
/// assigned in the inspector.
/// </summary>
[Serializable]
public class GuardPlayerAbilityPackage {
    /// <summary>
    /// Every field must be set: the lookups call IsUsing with no null check, so a missing reference
    /// throws NullReferenceException.
    /// </summary>
    public AbilityDefenseBallLv1 DefenseBallLv1;
    public AbilityDefenseBallLv2 DefenseBallLv2;
    public AbilityDefenseBallLv3 DefenseBallLv3;
    public AbilityVisionLv1 VisionLv1;
    public AbilityVisionLv2 VisionLv2;
    public AbilityCriticalLv1 CriticalLv1;
    public AbilityCriticalLv2 CriticalLv2;
    public AbilityCriticalLv3 CriticalLv3;
    public AbilityMaxHPLv1 MaxHPLv1;
    public AbilityMaxHPLv2 MaxHPLv2;
    public AbilityMaxHPLv3 MaxHPLv3;
    public AbilitySkillCDLv1 SkillCDLv1;
    public AbilitySkillCDLv2 SkillCDLv2;
    public AbilityCenterLightLv1 CenterLightLv1;
    public AbilitySilverBulletLv1 SilverBulletLv1;
    public AbilityWaveRestoreLv1 WaveRestoreLv1;
    public AbilityWaveRestoreLv2 WaveRestoreLv2;
    public AbilityMachinegunCmpntLv1 MachinegunCmpntLv1;
    public AbilityFlareShockLv1 FlareShockLv1;
    public AbilityBackLightDamageLv1 BackLightDamageLv1;
    public AbilityTrapMasterLv1 TrapMasterLv1;
    public AbilityMoneyLv1 MoneyLv1;
    public AbilityMoneyLv2 MoneyLv2;
    public AbilityTriCrossbowLv1 TriCrossbowLv1;
    public AbilityMilkLv1 MilkLv1;
    public AbilityTriBladeLv1 TriBladeLv1;
    public AbilityGunFireLv1 GunFireLv1;
    public AbilityShadowAutoAimLv1 ShadowAutoAimLv1;
    public AbilityAutoProtectLv1 AutoProtectLv1;
    public AbilityAutoProtectLv2 AutoProtectLv2;
    public AbilityLightningStrikeLv1 LightningStrikeLv1;
    public AbilityLightningStrikeLv2 LightningStrikeLv2;
    public AbilityLightningStrikeLv3 LightningStrikeLv3;
    public AbilityRifleXCmpntLv1 RifleXCmpntLv1;
    public AbilityDeathProtectLv1 DeathProtectLv1;
    public AbilityCrazyMissZLv1 CrazyMissZLv1;
    public AbilityLaserSightLv1 LaserSightLv1;
    public AbilitySelfProtectUpLv1 SelfProtectUpLv1;

    public Ability GetUsingDefenseBall() {
        // Highest level first: if Lv3 and Lv1 both report use, Lv3 is returned.
        if(DefenseBallLv3.IsUsing()) return DefenseBallLv3;
        if(DefenseBallLv2.IsUsing()) return DefenseBallLv2;
        if(DefenseBallLv1.IsUsing()) return DefenseBallLv1;

        return null;
    }

    public Ability GetUsingVision() {
        // There are only two vision levels, and Lv2 wins over Lv1.
        if(VisionLv2.IsUsing()) return VisionLv2;
        if(VisionLv1.IsUsing()) return VisionLv1;

        return null;
    }

    /// <summary>
    /// This order runs from Lv3 down, while GuardPlayer.IsThisBulletCritical tries Lv1 first.
    /// </summary>
    public Ability GetUsingCritical() {
        if(CriticalLv3.IsUsing()) return CriticalLv3;
        if(CriticalLv2.IsUsing()) return CriticalLv2;
        if(CriticalLv1.IsUsing()) return CriticalLv1;

        return null;
    }

    public Ability GetUsingMaxHP() {
        if(MaxHPLv3.IsUsing()) return MaxHPLv3;
        if(MaxHPLv2.IsUsing()) return MaxHPLv2;
        if(MaxHPLv1.IsUsing()) return MaxHPLv1;

        return null;
    }

    /// <summary>
    /// GuardPlayer.GetSkillCDReducePercent checks these same two levels, but from Lv1 upward.
    /// </summary>
    public Ability GetUsingSkillCD() {
        if(SkillCDLv2.IsUsing()) return SkillCDLv2;
        if(SkillCDLv1.IsUsing()) return SkillCDLv1;

        return null;
    }

    public Ability GetUsingCenterLight() {
        // Single-level families return their one field or null, keeping the same shape as the
        // multi-level lookups so GetUsingByName treats all of them alike.
        if(CenterLightLv1.IsUsing()) return CenterLightLv1;
        return null;
    }

    public Ability GetUsingSilverBullet() {
        if(SilverBulletLv1.IsUsing()) return SilverBulletLv1;
        return null;
    }

    public Ability GetUsingWaveRestore() {
        if(WaveRestoreLv2.IsUsing()) return WaveRestoreLv2;
        if(WaveRestoreLv1.IsUsing()) return WaveRestoreLv1;
        return null;
    }

    public Ability GetUsingMachinegunCmpnt() {
        if(MachinegunCmpntLv1.IsUsing()) return MachinegunCmpntLv1;
        return null;
    }

    public Ability GetUsingFlareShock() {
        if(FlareShockLv1.IsUsing()) return FlareShockLv1;
        return null;
    }

    public Ability GetUsingBackLightDamage() {
        if(BackLightDamageLv1.IsUsing()) return BackLightDamageLv1;
        return null;
    }

    public Ability GetUsingTrapMaster() {
        if(TrapMasterLv1.IsUsing()) return TrapMasterLv1;
        return null;
    }

    public Ability GetUsingMoney() {
        // Lv2 is checked before Lv1, as in every two-level family here.
        if(MoneyLv2.IsUsing()) return MoneyLv2;
        if(MoneyLv1.IsUsing()) return MoneyLv1;
        return null;
    }

    public Ability GetUsingTriCrossbow() {
        if(TriCrossbowLv1.IsUsing()) return TriCrossbowLv1;
        return null;
    }

    public Ability GetUsingMilk() {
        if(MilkLv1.IsUsing()) return MilkLv1;
        return null;
    }

    public Ability GetUsingTriBlade() {
        if(TriBladeLv1.IsUsing()) return TriBladeLv1;
        return null;
    }

    public Ability GetUsingGunFire() {
        if(GunFireLv1.IsUsing()) return GunFireLv1;
        return null;
    }

    public Ability GetUsingShadowAutoAim() {
        if(ShadowAutoAimLv1.IsUsing()) return ShadowAutoAimLv1;
        return null;
    }

    public Ability GetUsingAutoProtect() {
        // Lv2 takes precedence; GuardPlayer.OnHit uses this result to decide whether a hit may be
        // avoided.
        if(AutoProtectLv2.IsUsing()) return AutoProtectLv2;
        if(AutoProtectLv1.IsUsing()) return AutoProtectLv1;
        return null;
    }

    public Ability GetUsingLightningStrike() {
        if(LightningStrikeLv3.IsUsing()) return LightningStrikeLv3;
        if(LightningStrikeLv2.IsUsing()) return LightningStrikeLv2;
        if(LightningStrikeLv1.IsUsing()) return LightningStrikeLv1;
        return null;
    }

    public Ability GetUsingRifleXCmpnt() {
        if(RifleXCmpntLv1.IsUsing()) return RifleXCmpntLv1;
        return null;
    }

    public Ability GetUsingDeathProtect() {
        // Reports use, not availability; OnHit also needs IsUsable, which SetNotUsable clears
        // after one save.
        if(DeathProtectLv1.IsUsing()) return DeathProtectLv1;
        return null;
    }

    public Ability GetUsingCrazyMissZ() {
        if(CrazyMissZLv1.IsUsing()) return CrazyMissZLv1;
        return null;
    }

    public Ability GetUsingLaserSight() {
        if(LaserSightLv1.IsUsing()) return LaserSightLv1;
        return null;
    }

    public Ability GetUsingSelfProtectUp() {
        if(SelfProtectUpLv1.IsUsing()) return SelfProtectUpLv1;
        return null;
    }

    public Ability GetUsingByName(string name) {
        // Keys are case-sensitive family names with no level suffix; "Critical", for example,
        // returns whichever Critical level is in use.
        switch(name) {
            case "DefenseBall": return GetUsingDefenseBall();
            case "Vision": return GetUsingVision();
            case "Critical": return GetUsingCritical();
            case "MaxHP": return GetUsingMaxHP();
            case "SkillCD": return GetUsingSkillCD();
            case "CenterLight": return GetUsingCenterLight();
            case "SilverBullet": return GetUsingSilverBullet();
            case "WaveRestore": return GetUsingWaveRestore();
            case "MachinegunCmpnt": return GetUsingMachinegunCmpnt();
            case "FlareShock": return GetUsingFlareShock();
            case "BackLightDamage": return GetUsingBackLightDamage();
            case "TrapMaster": return GetUsingTrapMaster();
            case "Money": return GetUsingMoney();
            case "TriCrossbow": return GetUsingTriCrossbow();
            case "Milk": return GetUsingMilk();
            case "TriBlade": return GetUsingTriBlade();
            case "GunFire": return GetUsingGunFire();
            case "ShadowAutoAim": return GetUsingShadowAutoAim();
            case "AutoProtect": return GetUsingAutoProtect();
            case "LightningStrike": return GetUsingLightningStrike();
            case "RifleXCmpnt": return GetUsingRifleXCmpnt();
            case "DeathProtect": return GetUsingDeathProtect();
            case "CrazyMissZ": return GetUsingCrazyMissZ();
            case "LaserSight": return GetUsingLaserSight();
            case "SelfProtectUp": return GetUsingSelfProtectUp();
        }

        // Unknown names and families with no level in use both return null, so a caller cannot
        // tell them apart.
        return null;
    }
}
