/*
 * Holds the player's two gun slots and the weapon items that filled them, with _useSlot choosing
 * the active slot. UseWeaponItem fills a slot, SwitchGun flips between the slots, and TakeOffGun
 * empties a slot and pushes GetCurrentGun's result into the player's CurrGun. Reading the current
 * gun has a visible side effect, because GetCurrentGun also shows or hides AimRedLine. A separate
 * accumulator keeps the gun attack bonus.
 */
using UnityEngine;
using System;

/// <summary>
/// 装配枪械的数据包
/// </summary>
[Serializable]
public class GuardPlayerGunPackage {

    /// <summary>
    /// Must be assigned, because GetCurrentGun calls SetActive on it in every branch.
    /// </summary>
    public GameObject AimRedLine;

    /// <summary>
    /// 默认的枪支，其他装备的枪
    ///机枪
    /// </summary>
    public Gun MachineGun = null;
    /// <summary>
    /// 冲锋枪
    /// </summary>
    public Gun UziGun = null;
    /// <summary>
    /// 来福枪
    /// </summary>
    public Gun Rifle = null;
    /// <summary>
    /// 三弯子
    /// </summary>
    public Gun ShotGun = null;
    /// <summary>
    /// 狙击枪
    /// </summary>
    public Gun SniperGun = null;
    /// <summary>
    /// 突击步枪5.56
    /// </summary>
    public Gun AssaultRifleGun = null;
    /// <summary>
    /// 地雷枪
    /// </summary>
    public Gun MineBombGun = null;
    /// <summary>
    /// 激光枪
    /// </summary>
    public Gun LaserGun = null;
    /// <summary>
    /// 电锤
    /// </summary>
    public Gun HammerGun = null;
    /// <summary>
    /// 火焰枪
    /// </summary>
    public Gun FlameGun = null;
    /// <summary>
    /// 火箭炮枪
    /// </summary>
    public Gun BazukaGun = null;
    /// <summary>
    /// 弩机
    /// </summary>
    public Gun CrossBowGun = null;
    /// <summary>
    /// 三弩机
    /// </summary>
    public Gun TriCrossbow = null;
    /// <summary>
    /// 加特林机枪
    /// </summary>
    public Gun SuperHeavyMachinegun = null;
    public Gun LaserMachineGun = null;
    public Gun LaserAssaultRifleGun = null;

    public Gun MoonMechete = null;

    public Gun DrillGun = null;
    public Gun GrenadeGun = null;
    public Gun RifleXGun = null;





    /// <summary>
    /// None of the named guns above is read in this class. Only Slot0 and Slot1 are read, and they
    /// are set from WeaponItem.GetGun.
    /// </summary>
    public Gun Slot0 = null;
    public Gun Slot1 = null;

    /// <summary>
    /// Index of the active slot; it starts at 0, and every write in this class keeps it at 0 or 1.
    /// </summary>
    int _useSlot = 0;

    /// <summary>
    /// Each item pairs with the gun slot of the same number and is matched with == when looking up
    /// a slot.
    /// </summary>
    public WeaponItem Slot0Item = null;
    public WeaponItem Slot1Item = null;

    public int GetUseSlot(){
        return _useSlot;
    }

    public Gun GetGunBySlot( int idx ){
        if (idx == 0)
        {
            return Slot0;
        }
        else if (idx == 1)
        {
            return Slot1;
        }
        else {
            return null;
        }
    }
    /// <summary>
    /// Toggles only while Slot1 holds a gun; otherwise it forces slot 0. For example, _useSlot 1
    /// with Slot1 empty becomes 0.
    /// </summary>
    public void SwitchGun(){
        if( Slot1 != null ){
            if( _useSlot == 0 ){
                _useSlot = 1;
            }
            else if( _useSlot == 1 ){
                _useSlot = 0;
            }
        }
        else{
            //强制使用0号槽
            if( _useSlot == 1 ){
                _useSlot = 0;
            }
        }
    }

    /// <summary>
    /// Falls back to Slot0 when the active slot is empty, so it returns null only when both are
    /// empty, and the red line is then hidden.
    /// </summary>
    public Gun GetCurrentGun(){
        Gun currGun = null;
        if (_useSlot == 0)
        {
            currGun = Slot0;
        }
        else if (_useSlot == 1)
        {
            currGun = Slot1;
        }

        if( currGun != null ){
            if( currGun.WithAimRedLine ){
                AimRedLine.SetActive(true);
            }else{
                AimRedLine.SetActive(false);
            }
            return currGun;
        }
        else {
            //返回默认枪
            AimRedLine.SetActive(Slot0 != null && Slot0.WithAimRedLine);
            return Slot0;
        }
    }

    public Gun GetBackpackGun(){
        Gun backpackGun = null;
        if (_useSlot == 0)
        {
            backpackGun = Slot1;
        }
        else if (_useSlot == 1)
        {
            backpackGun = Slot0;
        }
        return backpackGun;
    }

    /// <summary>
    /// Slot0 is preferred; -1 means both slots are filled.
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

    public WeaponItem GetCurrentWeaponItem(){
        WeaponItem currWI = null;
        if (_useSlot == 0)
        {
            currWI = Slot0Item;
        }
        else if (_useSlot == 1)
        {
            currWI = Slot1Item;
        }
        return currWI;
    }

    public WeaponItem GetCanSwitchWeaponItem(){
        WeaponItem currWI = null;
        if (_useSlot == 0)
        {
            currWI = Slot1Item;
        }
        else if (_useSlot == 1)
        {
            currWI = Slot0Item;
        }
        return currWI;
    }

    /// <summary>
    /// Replaces whatever the slot held. An item whose GetGun is null, or a slot other than 0 or 1,
    /// changes nothing. When the filled slot is not the active one, the player's SwitchGun is
    /// called instead of setting _useSlot here.
    /// </summary>
    public void UseWeaponItem( int slot, WeaponItem wi ){
        Debug.Log("UseWeaponItem  "+slot);
        Gun gun = wi.GetGun();
		if( gun == null ){
			return;
		}
        if( slot == 0 ){
            Slot0 = gun;
            Slot0Item = wi;
            if( _useSlot != slot ){
                MonoSingleton<GamePlayCtrl>.Instance.Player.SwitchGun();
            }
        }
        else if( slot == 1 ){
            Slot1 = gun;
            Slot1Item = wi;
            if( _useSlot != slot ){
                MonoSingleton<GamePlayCtrl>.Instance.Player.SwitchGun();
            }
        }
    }

    public void TakeOffGun( int slot ){
        if (slot == 0)
        {
            if (Slot0 != null)
            {
                // Stopped before the slot is cleared, because afterwards this package holds no
                // reference with which to stop it.
                Slot0.StopFire();
            }

            Slot0 = null;
            Slot0Item = null;

            // Moves to the other slot even when it is empty. For example, removing the only gun
            // from active Slot0 sets _useSlot to 1, GetCurrentGun falls back to the now-empty
            // Slot0, and CurrGun becomes null.
            if( _useSlot == 0 ){
                _useSlot = 1;
            }
        }
        else if (slot == 1)
        {
            if (Slot1 != null)
            {
                Slot1.StopFire();
            }

            Slot1 = null;
            Slot1Item = null;

            if( _useSlot == 1 ){
                _useSlot = 0;
            }
        }        

        // Runs even for a slot number other than 0 or 1, which refreshes CurrGun and the red line.
        MonoSingleton<GamePlayCtrl>.Instance.Player.CurrGun = GetCurrentGun();
    }

    /// <summary>
    /// Slot0 is checked first. An item found in neither slot changes nothing, not even CurrGun.
    /// </summary>
    public void TakeOffGun( WeaponItem wi ){
        if( Slot0Item == wi ){
            TakeOffGun(0);
        }
        else if( Slot1Item == wi ){
            TakeOffGun(1);
        }
    }

    /// <summary>
    /// 返回槽位
    /// -1->不存在
    /// ,0->Slot0,
    /// ,1->Slot1
    /// </summary>
    /// <param name="wi"></param>
    /// <returns></returns>
    public int FindGunSlotByItem( WeaponItem wi ){
        if( Slot0Item == wi ){
            return 0;
        }
        else if( Slot1Item == wi ){
            return 1;
        }
        return -1;
    }

    /// <summary>
    /// Only grows through AddAttUpPercent and is never reset in this class; calls with 10 and then
    /// 5 leave 15.
    /// </summary>
    protected float _gunAttUpPercent = 0f;

    public void AddAttUpPercent( float upPercent ){
        _gunAttUpPercent += upPercent;

    }

    public float GetAttUpPercent(){
        return _gunAttUpPercent;
    }

}
