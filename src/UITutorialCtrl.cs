using System.Collections;
using UnityEngine;

/// <summary>
/// Each tutorial tip is a child named after the tutorial (its text comes from a LocalizeText on
/// it). A tip shows after its delay and hides StayDuration game seconds later; a name without a
/// child shows nothing.
/// </summary>
public class UITutorialCtrl : MonoBehaviour
{
    public float StayDuration = 4f;

    public void ShowTutorial(string tutorialName, float delay = 0f)
    {
        Transform tip = transform.Find(tutorialName);
        if (tip == null)
        {
            return;
        }
        StartCoroutine(ShowTipRun(tip.gameObject, delay));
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

    IEnumerator ShowTipRun(GameObject tip, float delay)
    {
        if (delay > 0)
        {
            yield return new WaitForSeconds(delay);
        }
        tip.SetActive(true);
        yield return new WaitForSeconds(StayDuration);
        tip.SetActive(false);
    }
}
