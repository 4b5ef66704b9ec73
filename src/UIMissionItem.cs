/*
 * Shows one mission button, enabled and showing its score when the mission is playable, and starts
 * that mission when pressed.
 */
using UnityEngine;

using UnityEngine.UI;

public class UIMissionItem : MonoBehaviour {
	public int MissionNumber;
	public GameObject LockMask;
	public TwoStateItemCtrl Scores;
	public Button Btn;
	public Text TxtMissionNum;

	public void DispMission() {
		TxtMissionNum.text = "" + MissionNumber;
		int maxUnlockedMission = MissionModeCtrl.GetMaxUnlockedMission();
		// The mission right after the highest unlocked one is also playable. With 3 unlocked,
		// missions 1 to 4 are open, while 5 stays masked with a score of zero.
		if (MissionNumber <= maxUnlockedMission+1) {
			Btn.interactable = true;
			LockMask.SetActive(false);
			Scores.DispItemsByIntValue(MissionModeCtrl.GetMissionScore(MissionNumber));
		} else {
			Btn.interactable = false;
			LockMask.SetActive(true);
			Scores.DispItemsByIntValue(0);
		}
	}

	public void StartTheMission() {
		// The target number goes into a static field before StartGame is called with Mission mode.
		MissionModeCtrl.ToGoMissionNumber = MissionNumber;
		GamePlayCtrl.Instance.StartGame(GameDef.EGamePlayMode.Mission);
	}
}
