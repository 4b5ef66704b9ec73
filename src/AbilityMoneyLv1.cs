/*
 * Exposes a money bonus as a fraction, 0.15 by default, so GetAdditionPercent returns 0.15 rather
 * than 15.
 */
using UnityEngine;

public class AbilityMoneyLv1 : Ability {

    public float Addition = 0.15f;

    public float GetAdditionPercent()
    {
        return Addition;
    }
}
