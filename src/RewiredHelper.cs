/*
 * Returns the Rewired Player with id 0 from ReInput.players.
 */
using UnityEngine;
using Rewired;

public class RewiredHelper
{
    public static Player GetPlayer0()
    {
     return ReInput.players.GetPlayer(0);
    }
}
