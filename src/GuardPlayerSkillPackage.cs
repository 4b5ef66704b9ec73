/*
 * Holds the player's two skill slots and the skill items that filled them. UseSkillItem and
 * TakeOffSkill set or clear a slot together with its item, and UseSkillAt triggers the skill in a
 * given slot. Of the named skill fields, this class reads only SelfProtect, through GetSkillByName
 * for UseSkillDirectly.
 */
using UnityEngine;
using System;

/// <summary>
/// 装配技能的数据包
/// </summary>
[Serializable]
public class GuardPlayerSkillPackage {

    public SkillFlashLight FlashLight = null;
    /// <summary>
    /// 自我保护技能
    /// </summary>
    public SkillSelfProtect SelfProtect = null;
    /// <summary>
    /// 回旋锯技能
    /// </summary>
    public SkillCircularSaw CircularSaw = null;
    /// <summary>
    /// 扫射技能
    /// </summary>
    public SkillAlugen Alugen = null;
    /// <summary>
    /// 冲击波技能
    /// </summary>
    public SkillShockWave ShockWave = null;
    /// <summary>
    /// 快速射击技能
    /// </summary>
    public SkillFastShooting FastShooting = null;
    /// <summary>
    /// 灵魂爆炸，自杀式金技能
    /// </summary>
    public SkillSoulExplosion SoulExplosion = null;
    /// <summary>
    /// 逃跑加速技能
    /// </summary>
    public SkillBackLight BackLight = null;
    /// <summary>
    /// 镜面反射攻击技能
    /// </summary>
    public SkillMirrorGun MirrorGun = null;
    /// <summary>
    /// 双管齐下技能
    /// </summary>
    public SkillDoubleGun DoubleGun = null;


    public SkillGodMode GodMode = null;
    /// <summary>
    /// 激光炮技能
    /// </summary>
    public SkillLaserCannon LaserCannon = null;
    /// <summary>
    /// 环形机枪技能
    /// </summary>
    public SkillRotateMachineGun RotateMachineGun = null;
    /// <summary>
    /// 环形地雷技能
    /// </summary>
    public SkillLandMineCircle LandMineCircle = null;
    /// <summary>
    /// 兜网器技能
    /// </summary>
    public SkillWebGun WebGun = null;
    /// <summary>
    /// 三刀丸技能
    /// </summary>
    public SkillTriBladeGun TriBladeGun = null;
    /// <summary>
    /// 电幕技能
    /// </summary>
    public SkillElectricFence ElectricFence = null;
    /// <summary>
    /// 拔刀斩技能
    /// </summary>
    public SkillSwordSlash SwordSlash = null;
    /// <summary>
    /// 集中强化技能
    /// </summary>
    public SkillAttUp AttUp = null;

    public SkillLightningBall LightningBall = null;
    public SkillTraps Traps = null;
    public SkillSpikedTraps SpikedTraps = null;

    public SkillShadowGun ShadowGun = null;
    public SkillBigRoundExplosion BigRoundExplosion = null;



    public Skill Slot0 = null;
    public Skill Slot1 = null;

    int _useSlot = 0;

    /// <summary>
    /// Each item pairs with the skill slot of the same number, and TakeOffSkill(SkillItem) finds it
    /// with ==.
    /// </summary>
    public SkillItem Slot0Item = null;
    public SkillItem Slot1Item = null;


    /// <summary>
    /// Indices other than 0 or 1 are logged and ignored; an empty slot is skipped without a
    /// message.
    /// </summary>
    public void UseSkillAt( int slotIdx ){
        if( slotIdx != 0 && slotIdx != 1 ){
            Debug.LogError("bad skill slot idx:"+slotIdx);
            return;
        }

        if( slotIdx == 0 ){
            if( Slot0 != null ){
                Slot0.UseSkill();
            }
        }
        else if( slotIdx == 1 ){
            if( Slot1 != null ){
                Slot1.UseSkill();
            }
        }
        else{
            Debug.LogError("bad skill slot idx:"+slotIdx);
            return;
        }
    }

    /// <summary>
    /// Uses an exact, case-sensitive match. Only "SelfProtect" resolves; any other name gives null,
    /// and so does "SelfProtect" when that field is unassigned.
    /// </summary>
    public Skill GetSkillByName( string name ){
        if( name == "SelfProtect" ){
            return SelfProtect;
        }
        return null;
    }

    /// <summary>
    /// A name that resolves to no skill is logged as an error, and nothing runs.
    /// </summary>
    public void UseSkillDirectly( string name ){
        Skill sk = GetSkillByName(name);
        if( sk == null ){
            Debug.LogError("can no find skill to use:"+name);
            return;
        }
        sk.UseSkill();
    }

    /// <summary>
    /// Slot0 is preferred; -1 means both slots hold skills.
    /// </summary>
    public int GetFreeSlotIdx(){
        if( Slot0 == null ){
            return 0;
        }
        if( Slot1 == null ){
            return 1;
        }
        return -1;
    }

    /// <summary>
    /// Replaces the slot's skill and item. An item whose GetSkill is null, or a slot other than 0
    /// or 1, leaves both slots as they were. Unlike UseWeaponItem, this changes no active slot.
    /// </summary>
    public void UseSkillItem( int slot, SkillItem si ){
        Debug.Log("UseSkillItem  "+slot);
        Skill sk = si.GetSkill();
		if( sk == null ){
			return;
		}
        if( slot == 0 ){
            Slot0 = sk;
            Slot0Item = si;
        }
        else if( slot == 1 ){
            Slot1 = sk;
            Slot1Item = si;
        }
    }

    /// <summary>
    /// Clears the skill and its item together; nothing is called on the removed skill, and other
    /// indices are ignored.
    /// </summary>
    public void TakeOffSkill( int slot ){
        if (slot == 0)
        {
            Slot0 = null;
            Slot0Item = null;
        }
        else if (slot == 1)
        {
            Slot1 = null;
            Slot1Item = null;
        }        
    }

    /// <summary>
    /// Slot0 is checked first, so an item held in both slots is cleared from Slot0 only, and an
    /// unknown item changes nothing.
    /// </summary>
    public void TakeOffSkill( SkillItem si ){
        if( Slot0Item == si ){
            TakeOffSkill(0);
        }
        else if( Slot1Item == si ){
            TakeOffSkill(1);
        }
    }

}
