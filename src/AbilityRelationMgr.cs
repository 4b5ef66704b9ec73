/*
 * Keeps a static table from an ability family key, such as "MaxHP", to that family's level names
 * in order, such as AbilityMaxHPLv1 to AbilityMaxHPLv3. It answers two kinds of lookup: the first
 * level of every family, and the level after a given ability or item name. Item names are ability
 * names with "Ability" swapped for "AI". Init fills the table once, and GetAllFirstLvItem calls
 * Init itself.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AbilityRelationMgr
{
    /// <summary>
    /// Stays null until Init runs; the three name lookups below do not call Init themselves.
    /// </summary>
    public static Dictionary<string, List<string>> AbilityDict;

    /// <summary>
    /// Makes a second Init call return at once instead of rebuilding the table.
    /// </summary>
    private static bool _hasInit;

    public static void Init()
    {
        if(_hasInit)
        {
            return;
        }

        AbilityDict = new Dictionary<string, List<string>>();

        //中心光源
        List<string> tList1 = new List<string>();
        // Each list holds a family's names in ascending level order, and the next-level lookups
        // rely on that order, with index i+1 being the level after index i. A one-entry list, as
        // here, means the family has no next level, so those lookups return an empty string for
        // it.
        tList1.Add("AbilityCenterLightLv1");
        // The key must equal the ability name with "Ability" and its "LvN" suffix removed, for
        // example "AbilityCenterLightLv1" becomes "CenterLight", or the lookups that derive the
        // key from a name will not find the family.
        AbilityDict.Add("CenterLight", tList1);

        //暴击
        List<string> tList2 = new List<string>();
        tList2.Add("AbilityCriticalLv1");
        tList2.Add("AbilityCriticalLv2");
        tList2.Add("AbilityCriticalLv3");
        AbilityDict.Add("Critical", tList2);

        //防御球
        List<string> tList3 = new List<string>();
        tList3.Add("AbilityDefenseBallLv1");
        tList3.Add("AbilityDefenseBallLv2");
        tList3.Add("AbilityDefenseBallLv3");
        AbilityDict.Add("DefenseBall", tList3);

        //最大生命值
        List<string> tList4 = new List<string>();
        tList4.Add("AbilityMaxHPLv1");
        tList4.Add("AbilityMaxHPLv2");
        tList4.Add("AbilityMaxHPLv3");
        AbilityDict.Add("MaxHP", tList4);

        //技能冷却时间
        List<string> tList5 = new List<string>();
        tList5.Add("AbilitySkillCDLv1");
        tList5.Add("AbilitySkillCDLv2");
        AbilityDict.Add("SkillCD", tList5);

        //视范围
        List<string> tList7 = new List<string>();
        tList7.Add("AbilityVisionLv1");
        tList7.Add("AbilityVisionLv2");
        AbilityDict.Add("Vision", tList7);
        
        //银子弹
        List<string> tList8 = new List<string>();
        tList8.Add("AbilitySilverBulletLv1");
        AbilityDict.Add("SilverBullet", tList8);

        //波次恢复生命
        List<string> tList9 = new List<string>();
        tList9.Add("AbilityWaveRestoreLv1");
        tList9.Add("AbilityWaveRestoreLv2");
        AbilityDict.Add("WaveRestore", tList9);

        //联装机枪
        List<string> tList10 = new List<string>();
        tList10.Add("AbilityMachinegunCmpntLv1");
        AbilityDict.Add("MachinegunCmpnt", tList10);

        //照明弹晕眩
        List<string> tList15 = new List<string>();
        tList15.Add("AbilityFlareShockLv1");
        AbilityDict.Add("FlareShock", tList15);

        //背光大杀伤
        List<string> tList20 = new List<string>();
        tList20.Add("AbilityBackLightDamageLv1");
        AbilityDict.Add("BackLightDamage", tList20);

        //金币加成
        List<string> tList16 = new List<string>();
        tList16.Add("AbilityMoneyLv1");
        tList16.Add("AbilityMoneyLv2");
        AbilityDict.Add("Money", tList16);

        //三角枪枪托
        List<string> tList11 = new List<string>();
        tList11.Add("AbilityTriCrossbowLv1");
        AbilityDict.Add("TriCrossbow", tList11);

        //牛奶
        List<string> tList31 = new List<string>();
        tList31.Add("AbilityMilkLv1");
        AbilityDict.Add("Milk", tList31);

        //陷阱大师
        List<string> tList17 = new List<string>();
        tList17.Add("AbilityTrapMasterLv1");
        AbilityDict.Add("TrapMaster", tList17);

        //三角镰枪枪托
        List<string> tList35 = new List<string>();
        tList35.Add("AbilityTriBladeLv1");
        AbilityDict.Add("TriBlade", tList35);

        //开火枪枪托
        List<string> tList27 = new List<string>();
        tList27.Add("AbilityGunFireLv1");
        AbilityDict.Add("GunFire", tList27);

        //影之枪自动瞄准
        List<string> tList28 = new List<string>();
        tList28.Add("AbilityShadowAutoAimLv1");
        AbilityDict.Add("ShadowAutoAim", tList28);

        //自动护盾
        List<string> tList34 = new List<string>();
        tList34.Add("AbilityAutoProtectLv1");
        tList34.Add("AbilityAutoProtectLv2");
        AbilityDict.Add("AutoProtect", tList34);

        //闪电击
        List<string> tList36 = new List<string>();
        tList36.Add("AbilityLightningStrikeLv1");
        tList36.Add("AbilityLightningStrikeLv2");
        tList36.Add("AbilityLightningStrikeLv3");
        AbilityDict.Add("LightningStrike", tList36);

        //步枪X枪托
        List<string> tList40 = new List<string>();
        tList40.Add("AbilityRifleXCmpntLv1");
        AbilityDict.Add("RifleXCmpnt", tList40);

        //死亡防护
        List<string> tList38 = new List<string>();
        tList38.Add("AbilityDeathProtectLv1");
        AbilityDict.Add("DeathProtect", tList38);

        //疯狂导弹Z
        List<string> tList37 = new List<string>();
        tList37.Add("AbilityCrazyMissZLv1");
        AbilityDict.Add("CrazyMissZ", tList37);

        //激光瞄准器
        List<string> tList30 = new List<string>();
        tList30.Add("AbilityLaserSightLv1");
        AbilityDict.Add("LaserSight", tList30);

        //自我防护加强
        List<string> tList19 = new List<string>();
        tList19.Add("AbilitySelfProtectUpLv1");
        AbilityDict.Add("SelfProtectUp", tList19);

        _hasInit = true;
    }

    #region 

    /// <summary>
    /// Builds one AbilityItem per family from its first level and skips any name for which DevCtrl
    /// returns null, so the result can hold fewer items than the table has families.
    /// </summary>
    public static List<AbilityItem> GetAllFirstLvItem()
    {
        Init();

        List<AbilityItem> retList = new List<AbilityItem>();
        // Keys are copied into a list so they can be read by index alongside AbilityDict.Count.
        List<string> tKeyList = new List<string>(AbilityDict.Keys);
        for (int i = 0; i < AbilityDict.Count; i++)
        {

            // For example, key "Critical" gives "AbilityCriticalLv1", which becomes
            // "AICriticalLv1" before DevCtrl looks it up.
            AbilityItem tItem = DevCtrl.GetAbilityItemByNameString(GetFirstLvNameByAbilityName(tKeyList[i]).Replace("Ability", "AI"));
            if (tItem != null)
            {
                retList.Add(tItem);
            }

        }
        return retList;
    }

    /// <summary>
    /// Takes an item name such as "AIMaxHPLv1" and returns the next level's item name,
    /// "AIMaxHPLv2". It returns an empty string for the last level, a name missing from its family
    /// list, or an unknown family key.
    /// </summary>
    public static string GetNextLvItemNameByItemName(string itemName)
    {
        string retStr = "";

        // Strips the item prefix, for example "AIMaxHPLv1" to "MaxHPLv1". The bare name is the
        // base for the family key and, with "Ability" added back, the string matched against the
        // table.
        itemName = itemName.Replace("AI", "");
        string keyCode = itemName;
        string tCmpStrByAbilityName = "Ability" + itemName;
        // Removes "Lv1" through "Lv5" to get the family key, for example "MaxHPLv1" to "MaxHP". A
        // "Lv6" suffix would stay in the key, so the lookup would find nothing.
        for (int i = 0; i < 5; i++)
        {
            keyCode = keyCode.Replace("Lv" + (i + 1), "");
        }
        // An unknown key returns "" rather than null, unlike GetFirstLvNameByAbilityName.
        if (AbilityDict.ContainsKey(keyCode))
        {
            List<string> tItemNameList = AbilityDict[keyCode];
            for (int i = 0; i < tItemNameList.Count; i++)
            {
                if (tItemNameList[i] == tCmpStrByAbilityName)
                {
                    // At the last index there is no next level, so retStr stays empty; the break
                    // ends the search in both cases.
                    if (i < tItemNameList.Count - 1)
                    {
                        retStr = tItemNameList[i + 1];
                        // Converts back to item naming, for example "AbilityMaxHPLv2" to
                        // "AIMaxHPLv2".
                        retStr = retStr.Replace("Ability", "AI");
                    }
                    break;
                }
            }
        }
        return retStr;
    }
    #endregion


    #region 获取 指定字典中 下一级 Ability

    /// <summary>
    /// 获取 下一级 别的技能 名字
    /// </summary>
    /// <param name="abilityName"></param>
    /// <returns></returns>
    public static string GetNextLvNameByAbilityName(string abilityName)
    {
        // Follows the same steps as the item version but works on ability names.
        // "AbilityCriticalLv2" gives key "Critical" and returns "AbilityCriticalLv3", while
        // "AbilityCriticalLv3" returns "".
        string retStr = "";
        string keyCode = abilityName.Replace("Ability", "");
        for (int i = 0; i < 5; i++)
        {
            keyCode = keyCode.Replace("Lv" + (i + 1), "");
        }
        if (AbilityDict.ContainsKey(keyCode))
        {
            List<string> tAbilityNameList = AbilityDict[keyCode];
            for (int i = 0; i < tAbilityNameList.Count; i++)
            {
                if (tAbilityNameList[i] == abilityName)
                {
                    if (i < tAbilityNameList.Count - 1)
                    {
                        retStr = tAbilityNameList[i + 1];
                    }
                    break;
                }
            }
        }
        return retStr;
    }
    #endregion

    /// <summary>
    /// Expects a family key such as "Vision", not a full ability name, and returns
    /// "AbilityVisionLv1" for it. An unknown key gives null.
    /// </summary>
    public static string GetFirstLvNameByAbilityName(string abilityName)
    {
        if (AbilityDict.ContainsKey(abilityName))
        {
            // Every list built in Init has at least one entry, so index 0 is present for any key
            // in the table.
            return AbilityDict[abilityName][0];
        }
        return null;
    }
}
