/*
 * A compact leaderboard area that fetches EndlessLeaderboardCtrl from the Steam manager when one
 * exists. It throttles RefreshItems to one run per unscaled second.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITinyLeaderboardArea : MonoBehaviour
{
    protected EndlessLeaderboardCtrl ELCtrl;
    public GameObject DispArea;
    public GameObject LoadingDisp;

    public UILeaderboardRowItem ItemTemplate;
    public Transform ItemParent;

    public Text SoloTxt;

    private void Start()
    {
        // Guarded so ELCtrl simply stays null when there is no Steam manager.
        if (MonoSingleton<PCManager>.Instance.SteamManager != null)
        {
            ELCtrl = MonoSingleton<PCManager>.Instance.SteamManager.GetComponent<EndlessLeaderboardCtrl>();
        }
    }


    float lastRefreshAt = -1f;
    #region behaviors
    public void RefreshItems()
    {
        // Starting from -1, the first call passes. After a refresh at 10.0 s, a call at 10.5 s
        // returns early and one at 11.0 s goes through.
        if(lastRefreshAt + 1f > Time.unscaledTime)
        {
            return;
        }
        lastRefreshAt = Time.unscaledTime;
    }
    #endregion

    protected float nextTictokAt = 0f;
    private void Update()
    {
        if (nextTictokAt <= Time.unscaledTime)
        {
            // Reschedules 0.1 unscaled seconds ahead each time the tick time is reached.
            nextTictokAt = Time.unscaledTime + 0.1f;
        }
    }
}
