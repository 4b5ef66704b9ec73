using UnityEngine;

/// <summary>
/// Receives game events. Nothing is bound to them yet, so an event is only logged.
/// </summary>
public class GameEventDealer
{
	public static void DealEvent(GameEventsDef.EEvent e)
	{
		Debug.Log("game event: " + e);
	}
}
