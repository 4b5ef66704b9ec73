/*
 * Holds the name of an award gun item and a one-way flag: TakeAward sets it, HasTokenAward reports
 * it, and nothing here clears it.
 */
using UnityEngine;

public class AbilityMilkLv1 : Ability {

    public string AwardGunItemName = "WIMoonMachete";

    private bool _hasTokenAward;

    public bool HasTokenAward()
    {
        return _hasTokenAward;
    }

    public void TakeAward()
    {
        _hasTokenAward = true;
    }
}
