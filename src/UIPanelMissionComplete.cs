/*
 * Shows the result of a finished mission: its number, the stars gained and a score-based star
 * display. The next-mission button appears only when MissionModeCtrl reports another mission.
 * Enabling this panel closes the gameplay panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPanelMissionComplete : UIPanel
{
    public Text TxtGetStarNumber;
    public Text TxtMissionNumber;
    public TwoStateItemCtrl MissionScoreStarCtrl;
    public GameObject NextMissionBtn;

    protected override void OnEnable()
    {
        base.OnEnable();
        UICanvas.Instance.PanelGamePlay.ClosePanel();
    }

    public void OpenAndShow(int missionNumber, int starNumber, int score)
    {
        TxtMissionNumber.text = JsonLocalization.GetLanText("word_mission") + " " + missionNumber;
        TxtGetStarNumber.text = "+" + starNumber;
        MissionScoreStarCtrl.DispItemsByIntValue(score);

        if (MissionModeCtrl.HasNextMission())
        {
            NextMissionBtn.SetActive(true);
        } else
        {
            NextMissionBtn.SetActive(false);
        }

        OpenPanel();
    }

    public void NextMission()
    {
        MissionModeCtrl.SetToNextMission();
        // In mission dev mode, the dev mission number is set to the mission just advanced to,
        // before the game starts.
        if(GamePlayCtrl.Instance.Dev.DevMode == DevCtrl.EDevMode.MissionModeDev)
        {
            GamePlayCtrl.Instance.Dev.MissionNo = MissionModeCtrl.ToGoMissionNumber;
        }
        GamePlayCtrl.Instance.StartGame(GameDef.EGamePlayMode.Mission);
    }
}
