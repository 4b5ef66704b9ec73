/*
 * Shows a leaderboard table of either the rows around the user or the global rows. At Start it
 * finds the EndlessLeaderboardCtrl on the Steam manager object. RefreshTable clears the existing
 * row objects at most once per enable, because OnEnable resets the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRankTable : MonoBehaviour
{
    public enum ERankType
    {
        AroundUser,
        Global
    }
    public ERankType RankType;

    public GameObject LoadingArea;
    public GameObject TableArea;
    public UILeaderboardRowItem ItemTemplate;
    public Transform TableRowParent;

    protected EndlessLeaderboardCtrl ELCtrl;

    /// <summary>
    /// Reset on every enable, so each opening of the table allows one refresh.
    /// </summary>
    protected bool refreshedThisTime = false;

    private void Start()
    {
        ELCtrl = MonoSingleton<PCManager>.Instance.SteamManager.GetComponent<EndlessLeaderboardCtrl>();
    }

    protected void OnEnable()
    {
        refreshedThisTime = false;
    }

    void Update()
    {
        if (ELCtrl!=null)
        {
            switch (RankType)
            {
                case ERankType.AroundUser:
                    break;
                case ERankType.Global:
                    break;
            }
        }
    }
    #region behavior
    public void RefreshTable()
    {
        if(refreshedThisTime)
        {
            return;
        }
        refreshedThisTime = true;
        // Destroying children while iterating the Transform works because Unity defers Destroy
        // until the end of the frame.
        foreach(Transform tsf in TableRowParent)
        {
            Destroy(tsf.gameObject);
        }
    }
    #endregion
}
