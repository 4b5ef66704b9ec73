using System.Collections;
using UnityEngine;

/// <summary>
/// Tips that are children named after what they tell (each one's text comes from a LocalizeText on
/// it). A tip shows after its delay and hides the given game seconds later; a name without a child
/// shows nothing.
/// </summary>
public class UINamedTipsCtrl : MonoBehaviour
{
    /// <summary>
    /// A delay of zero or less shows the tip at once.
    /// </summary>
    protected void ShowTip(string tipName, float delay, float stayDuration)
    {
        Transform tip = transform.Find(tipName);
        if (tip == null)
        {
            return;
        }
        StartCoroutine(ShowTipRun(tip.gameObject, delay, stayDuration));
    }

    IEnumerator ShowTipRun(GameObject tip, float delay, float stayDuration)
    {
        if (delay > 0)
        {
            yield return new WaitForSeconds(delay);
        }
        tip.SetActive(true);
        yield return new WaitForSeconds(stayDuration);
        tip.SetActive(false);
    }
}
