/*
 * Stores the two weapon and two skill slot choices as class-name strings in GameSave and builds
 * item objects from them by reflection. The properties read and write the save keys directly; slot
 * 0's weapon defaults to WIRifleGun and every other slot defaults to empty. The Get methods map
 * slot 0 or 1 to a stored name and create an instance of that class.
 */
using UnityEngine;
using System.Reflection;
using Rewired;

public class GuardPlayerEquipment : MonoSingleton<GuardPlayerEquipment> {
    public static string WeaponSlot0 {
        get { return GameSave.GetString("Equip_Weapon_Slot0", "WIRifleGun"); }
        set { GameSave.SetString("Equip_Weapon_Slot0", value); }
    }

    public static string WeaponSlot1 {
        get { return GameSave.GetString("Equip_Weapon_Slot1", ""); }
        set { GameSave.SetString("Equip_Weapon_Slot1", value); }
    }

    public static string SkillSlot0 {
        get { return GameSave.GetString("Equip_Skill_Slot0", ""); }
        set { GameSave.SetString("Equip_Skill_Slot0", value); }
    }

    public static string SkillSlot1 {
        get { return GameSave.GetString("Equip_Skill_Slot1", ""); }
        set { GameSave.SetString("Equip_Skill_Slot1", value); }
    }

    public static WeaponItem GetWeaponInSlot(int slot) {
        string itemName = "";

        // Only 0 and 1 are valid slots; any other value logs an error and returns null.
        if(slot == 0) itemName = WeaponSlot0;
        else if(slot == 1) itemName = WeaponSlot1;
        else {
            Debug.LogError("bad slot number!");
            return null;
        }

        if(string.IsNullOrEmpty(itemName)) {
            Debug.Log("no weapon at slot" + slot);
            return null;
        }

        try {
            // CreateInstance needs the full type name and a public parameterless constructor. An
            // unknown name returns null without reaching the catch, while a type of the wrong kind
            // or a constructor that throws is caught and logged.
            return (WeaponItem)Assembly.GetExecutingAssembly().CreateInstance(itemName); 
        } catch {
            Debug.LogError("can not get item by the name : " + itemName);
            return null;
        }
    }

    public static SkillItem GetSkillInSlot(int slot) {
        string itemName = "";

        if(slot == 0) itemName = SkillSlot0;
        else if(slot == 1) itemName = SkillSlot1;
        else {
            Debug.LogError("bad slot number!");
            return null;
        }

        if(string.IsNullOrEmpty(itemName)) {
            Debug.Log("no item at slot" + slot);
            return null;
        }

        try {
            // Same lookup as weapons, cast to SkillItem; an empty slot logs and returns null
            // before any reflection.
            return (SkillItem)Assembly.GetExecutingAssembly().CreateInstance(itemName); 
        } catch {
            Debug.LogError("can not get item by the name : " + itemName);
            return null;
        }
    }
}
