/// <summary>
/// The equipment button of the mission list opens once the first mission is completed.
/// </summary>
public class MissionEquipLock
{
	public bool HasUnlocked()
	{
		return MissionModeCtrl.GetMaxCompletedLevel() >= 1;
	}
}
