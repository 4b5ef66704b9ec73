/*
 * Holds inspector settings for the development modes and, when asked, grants the items named in
 * those settings by building them through reflection and running their effects. GetDevInitThings
 * handles two weapon names and two skill names, and GetDevInitAbilities handles the ability list.
 * Each goes through a static lookup that creates an object from a class name in the executing
 * assembly. A lookup that fails logs an error and returns null, and the callers then skip that
 * entry through the null-conditional call.
 */
using UnityEngine;
using System.Reflection;

/// <summary>
/// for easy to config use,for build trash only
/// </summary>
public class DevCtrl : MonoBehaviour
{
    public enum EDevMode
    {
        NoDev,
        WaveDev,
        ArcadeModeDev,
		MissionModeDev
    }

    public EDevMode DevMode;

    //Wave Dev 功能
    [Header("WaveDev")]
    public bool UseDevEquipments = true;
    /// <summary>
    /// These are class names resolved by reflection, not display names, and an empty string means
    /// no item for that slot.
    /// </summary>
    public string DevGun0Name = "";
    public string DevGun1Name = "";
    public string DevSkill0Name = "";
    public string DevSkill1Name = "";
    public bool UseDevAbilities = true;
    /// <summary>
    /// Each entry must be the full name of an AbilityItem type, and empty entries are ignored.
    /// </summary>
    public string[] DevAbilities;

    //ArcadeMode Dev
    [Header("ArcadeMode")]
    public int ArcadeStartLevel = 1;
    public int ArcadeStartWave = 1;
    public string ArcadeWaveName = ""; //如果有設定，代表不走Hard Code
    public ArcadeLevelModeCtrl.EDifficulty Difficulty;
    public bool LastLevelArcadeItemChoose = false;

	//Mission Mode Dev
	[Header("MissionMode")]
	public int MissionNo = 1;

    public void GetDevInitThings()
    {
        // A name that resolves to no item is skipped.
        if (!string.IsNullOrEmpty(DevGun0Name))
        {
            GetWeaponItemByNameString(DevGun0Name)?.RunEffect();
        }
        if (!string.IsNullOrEmpty(DevGun1Name))
        {
            GetWeaponItemByNameString(DevGun1Name)?.RunEffect();
        }

        if (!string.IsNullOrEmpty(DevSkill0Name))
        {
            GetSkillItemByNameString(DevSkill0Name)?.RunEffect();
        }
        if (!string.IsNullOrEmpty(DevSkill1Name))
        {
            GetSkillItemByNameString(DevSkill1Name)?.RunEffect();
        }
    }

    public void GetDevInitAbilities()
    {
        // Empty entries, and names that resolve to no item, are skipped.
        for (int i=0;i< DevAbilities.Length; i++ )
        {
            if (!string.IsNullOrEmpty(DevAbilities[i]))
            {
                GetAbilityItemByNameString(DevAbilities[i])?.RunEffect();
            }
        }
    }

    public static WeaponItem GetWeaponItemByNameString(string name)
    {
        try
        {
            // CreateInstance returns null when no type has this name, so an unknown name gives
            // null with no log. A type that is not a WeaponItem, or one without a usable
            // parameterless constructor, throws and is caught below.
            return (WeaponItem)Assembly.GetExecutingAssembly().CreateInstance(name);
        }
        catch
        {
            Debug.LogError("can not get item");
        }
        return null;
    }


    public static SkillItem GetSkillItemByNameString(string name)
    {
        try
        {
            return (SkillItem)Assembly.GetExecutingAssembly().CreateInstance(name);
        }
        catch
        {
            Debug.LogError("can not get item");
        }
        return null;
    }

    public static AbilityItem GetAbilityItemByNameString(string name)
    {
        try
        {
            // Same lookup as the weapon and skill versions, except that the error log includes the
            // failing name.
            return (AbilityItem)Assembly.GetExecutingAssembly().CreateInstance(name);
        }
        catch
        {
            Debug.LogError("can not get AbilityItem by name:" + name);
        }
        return null;
    }
}
