/*
 * Stores per-item progress in GameSave: the upgrade level, an unlock flag, a new-unlock badge flag
 * and an enabled switch. All are keyed by the runtime class name, so each subclass gets its own
 * entries. A global unlock counter shared by all items drives the unlock price, so each
 * SetUnlocked makes later unlocks cost more. Prices and the level cap are virtual so subclasses
 * can retune them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using Rewired;

public class UpgradeAbleItem : Item
{
    /// <summary>
    /// Counts unlocks across all item types and returns 0 when nothing has been saved yet.
    /// </summary>
    public static int GetUnlockedCnt()
    {
        return GameSave.GetInt("UNLOCK_CNT",0);
    }
    public static void AddUnlockCnt()
    {
        var unlockCount = GetUnlockedCnt();
        unlockCount++;
        GameSave.SetInt("UNLOCK_CNT",unlockCount);
    }
    public virtual string GetUpgradeDesc()
    {
        return "";
    }
    public virtual string GetLocalizedGetUpgradeDesc()
    {
        return JsonLocalization.GetLanText(GetUpgradeDesc());
    }
    /// <summary>
    /// The key depends on the runtime type, so a subclass named Foo saves its level under UP_Foo;
    /// the same key also forms part of the unlock flag key.
    /// </summary>
    public virtual string GetUpLevelKey()
    {
        return "UP_" + this.GetType().Name;
    }
    /// <summary>
    /// Saved under GetUpLevelKey; level 1 until the first upgrade.
    /// </summary>
    public virtual int GetUpLevel()
    {
        return GameSave.GetInt(GetUpLevelKey(), 1);
    }
    public virtual int GetMaxLevel()
    {
        return 6;
    }
    public virtual void Upgrade()
    {
        // At the cap this call does nothing, so the saved level never goes past GetMaxLevel.
        if (!HasLevelMax())
        { 
            GameSave.SetInt(GetUpLevelKey(),GetUpLevel()+1);
        }
    }
    public virtual bool HasLevelMax()
    {
        if (GetUpLevel() >= GetMaxLevel())
        {
            return true;
        }
        return false;
    }
    public virtual int GetUpgradeStartPrice()
    {
        return 60;
    }
    public virtual int GetUpgradeEndPrice()
    {
        return 510;
    }
    public virtual int GetUpgradePrice()
    {
        if (GetUpLevel() == 1)
        {
            return GetUpgradeStartPrice();
        }
        else
        {
            // Prices rise in linear steps from the start price toward the end price. With the
            // defaults the step is (510-60)/(6-1)=90, so level 1 costs 60, level 2 costs 150 and
            // level 5 costs 420. The division is integer, so a spread that does not divide evenly
            // rounds down.
            return GetUpgradeStartPrice() + (GetUpLevel()-1)*((GetUpgradeEndPrice()-GetUpgradeStartPrice())/(GetMaxLevel()-1));
        }
    }
    public virtual int GetUnlockPrice()
    {
        return 0;
    }
    public virtual int GetNoUpgradeUnlockPrice()
    {
        // Picks one of two price tables depending on whether ads are in use; each table grows with
        // the global unlock count and has a cap.
        if (ADUtil.IsUsingAD())
        {
            var price = 1000;
            var unlockTime = GetUnlockedCnt();
            // A count of 0 gives 1000, 3 gives 2500, 4 gives 3500, 10 gives 6500 and 11 gives
            // 6800; the price never exceeds 12000.
            if (unlockTime <= 3)
            {
                price += unlockTime * 500;
            }
            else if(unlockTime > 3 && unlockTime <= 10)
            {
                price += 2000 + (unlockTime-3)*500;
            }
            else
            {
                price += 5500 + (unlockTime-10)*300;
            }
            if(price > 12000){
                price = 12000;
            }
            return price;
        }
        else
        {
            var price = 600;
            var unlockTime = GetUnlockedCnt();
            // A count of 4 gives 1000, 5 gives 1100, 8 gives 1700 and 11 gives 2400; the price
            // never exceeds 5000.
            if (unlockTime <= 4)
            {
                price += unlockTime*100;
            }
            else if( unlockTime > 4 && unlockTime <= 8)
            {
                price += 500 + (unlockTime - 5) *200;
            }
            else
            {
                price += 1500 + (unlockTime - 10)* 300;
            }
            if(price > 5000){
                price = 5000;
            }
            return price;
        }
        
    }

    public virtual bool HasUnlocked( )
    {
        // A zero unlock price, which is the base default, counts as unlocked without any saved
        // flag.
        if (GetUnlockPrice() == 0)
        {
            return true;
        }
        if (GameSave.GetInt("LCK_"+ GetUpLevelKey(), 0)>0)
        {
            return true;
        }
        return false;
    }
    public virtual void SetUnlocked()
    {
        GameSave.SetInt("LCK_"+ GetUpLevelKey(), 1);
        // Each call raises the shared count, which makes the next GetNoUpgradeUnlockPrice higher
        // for every item, even if this item was already unlocked.
        AddUnlockCnt();
        SetNewUnlocked();
    }
    public virtual void SetNewUnlocked()
    {
        var newType = "NEWUNLOCK_" + this.GetType().Name;
        Debug.Log("new unlocked:"+newType);
        GameSave.SetInt(newType, 1);
    }
    public virtual bool IsNewUnlocked()
    {
        return GameSave.GetInt("NEWUNLOCK_" + this.GetType().Name, 0)>0;
    }

    /// <summary>
    /// Static form of IsNewUnlocked for callers that only have a class name, which must match
    /// GetType().Name.
    /// </summary>
    public static bool IsNewUnlockedItem(string itemClassName)
    {
        return GameSave.GetInt("NEWUNLOCK_" + itemClassName, 0)>0;
    }
    public virtual void CheckAndSetNotNewUnlocked()
    {
        // The flag is written only when it is currently set.
        if (IsNewUnlocked())
        {
            var newType = "NEWUNLOCK_" + this.GetType().Name;
            Debug.Log("check and set not new unlocked:"+newType);
            GameSave.SetInt(newType, 0);
        }
    }
    public virtual bool IsEnabled()
    {
        // Returns enabled when the flag has never been saved.
        return GameSave.GetInt("UPTHING_ENABLE_" + this.GetType().Name, 1) > 0;
    }
    public virtual void SetEnabled(bool val)
    {
        GameSave.SetInt("UPTHING_ENABLE_"+this.GetType().Name, val ? 1: 0);
    }

    public virtual void RunUpgradedEffect()
    {
    }
}
