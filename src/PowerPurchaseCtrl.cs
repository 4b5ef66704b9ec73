/*
 * Fills in a power top-up panel: each time it is enabled it sets the video reward label from a
 * play-count statistic, and its button handlers close it, open the purchase panel instead, or ask
 * for a power video ad.
 */
using UnityEngine;
using UnityEngine.UI;


public class PowerPurchaseCtrl : MonoBehaviour
{
    public Text PowerVideoAward;

    public void OnEnable()
    {
        int statNumber = GameStatistic.GetStatNumber(GameStatistic.EItem.PlayTimes);
        // Uses the PlayTimes statistic minus one, so a stat of 12 becomes 11 and shows "+5".
        statNumber--;
        if (statNumber < 12)
        {
            PowerVideoAward.text = "+5";
        }
        else
        if (statNumber < 20)
        {
            PowerVideoAward.text = "+3";
        }
        else
        if (statNumber < 30)
        {
            PowerVideoAward.text = "+2";
        }
        else
        {
            PowerVideoAward.text = "+1";
        }
    }


    // ************ button events ************
	public void Close()
	{
		this.gameObject.SetActive(false);
	}

	public void ShowPurchase()
	{
        UICanvas.Instance.GamePurchaseCtrl.gameObject.SetActive(true);

        Close();
	}

    public void WatchVideo()
    {
        ADUtil.Instance.ShowPowerVideoAD();
    }
}
