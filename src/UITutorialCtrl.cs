using UnityEngine;

/// <summary>
/// Each tutorial tip is a tip named after the tutorial.
/// </summary>
public class UITutorialCtrl : UINamedTipsCtrl
{
    public float StayDuration = 4f;

    public void ShowTutorial(string tutorialName, float delay = 0f)
    {
        ShowTip(tutorialName, delay, StayDuration);
    }

    /// <summary>
    /// A mission's tutorial is the child named "Mission" plus the mission number; most missions
    /// have none.
    /// </summary>
    public void RunMissionTutorial(int missionNumber)
    {
        ShowTutorial("Mission" + missionNumber);
    }

    /// <summary>
    /// Hides every tip and drops the ones still waiting for their delay.
    /// </summary>
    public void CloseAll()
    {
        StopAllCoroutines();
        foreach (Transform child in transform)
        {
            child.gameObject.SetActive(false);
        }
    }
}
