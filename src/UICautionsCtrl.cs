using System.Collections;
using UnityEngine;

/// <summary>
/// Warnings about a boss or a dangerous enemy. Each caution is a child named after it (its text
/// comes from a LocalizeText on it); once SetCautionNeverShow has saved a caution, it is not shown
/// again.
/// </summary>
public class UICautionsCtrl : MonoBehaviour
{
    public float StayDuration = 3f;

    /// <summary>
    /// The saved flag is read now, not when the delay ends, so callers may mark the caution as
    /// never-show right after this call. A delay of zero or less shows it at once.
    /// </summary>
    public void CheckAndShowTip(string cautionName, float delay)
    {
        if (GameSave.GetInt(GameDef.SAVE_CAUTION_PREFIX + cautionName, 0) > 0)
        {
            return;
        }
        Transform tip = transform.Find(cautionName);
        if (tip == null)
        {
            return;
        }
        StartCoroutine(ShowTipRun(tip.gameObject, delay));
    }

    public static void SetCautionNeverShow(string cautionName)
    {
        GameSave.SetInt(GameDef.SAVE_CAUTION_PREFIX + cautionName, 1);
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
