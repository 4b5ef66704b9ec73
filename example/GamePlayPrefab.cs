using UnityEngine;

/// <summary>
/// GamePlayCtrl.GamePlayPrefab, the round's root: the mode controllers on the root, and below it the
/// parts ReloadPlayThings looks up, with the plainest data one round of each mode needs.
/// </summary>
public static class GamePlayPrefab
{
	public static GameObject Build()
	{
		GameObject root = EngineHost.CreatePrefab("GamePlayPrefab");
		SceneBuilder.Add<ArcadeLevelModeCtrl>(root);
		SceneBuilder.Add<MissionModeCtrl>(root);
		SceneBuilder.Add<EndlessLevelModeCtrl>(root);
		return root;
	}
}
