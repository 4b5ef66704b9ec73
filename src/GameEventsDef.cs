/// <summary>
/// Game events handed to GameEventDealer.
/// </summary>
public class GameEventsDef
{
	public enum EEvent
	{
		MissionComplete
	}
}
