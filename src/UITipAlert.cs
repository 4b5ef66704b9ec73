/*
 * Shows a text alert and hides it after a delay measured in unscaled time, so it still expires
 * while timeScale is 0. Update polls the deadline, and -1 means no hide is pending.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITipAlert : MonoBehaviour
{
    public Text AlertInfo;

    protected float nextHideTime = -1;

    public void ShowAlertInfo(string info,float stayDuration = 2.2f)
    {
        CancelInvoke();

        gameObject.SetActive(true);
        AlertInfo.text = info;

        // A new call replaces any earlier deadline, so each alert gets its full duration.
        nextHideTime = Time.unscaledTime + stayDuration;
    }

    public void HideSelf()
    {
        nextHideTime = -1;
        gameObject.SetActive( false );
    }

    private void Update()
    {
        if(nextHideTime>0.01f && nextHideTime<= Time.unscaledTime)
        {
            HideSelf();
        }
    }
}
