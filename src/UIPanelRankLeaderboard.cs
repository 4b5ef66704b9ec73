/*
 * Leaderboard panel that turns off hot keys on a passed-in dealer while open and turns them back
 * on when disabled.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIPanelRankLeaderboard : MonoBehaviour
{
    protected UIHotKeyDealer toKeepHotKeyDealer;

    public void Open(UIHotKeyDealer outHotKeyDealer)
    {
        this.gameObject.SetActive(true);       

        toKeepHotKeyDealer = outHotKeyDealer;
        if (toKeepHotKeyDealer != null)
        {
            toKeepHotKeyDealer.IsHotKeyUsable = false;
        }
    }

    public void Close()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Restoring here covers Close and any other deactivation; clearing the reference stops a later
    /// disable from touching the dealer again.
    /// </summary>
    protected void OnDisable()
    {
        if (toKeepHotKeyDealer != null)
        {
            toKeepHotKeyDealer.IsHotKeyUsable = true;
        }
        toKeepHotKeyDealer = null;
    }

    public void OpenSteamStat()
    {
    }
}
