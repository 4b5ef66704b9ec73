/*
 * Holds timing and last-score fields on the leaderboard component that the rank table UIs look up.
 */
using UnityEngine;

public class EndlessLeaderboardCtrl : MonoBehaviour
{
    protected int lastUploadingScore;
    protected float nextTictokAt;

    protected float lastDownloadAroundAt = -1f;
    protected float lastDownloadGlobalAt = -1f;
    protected float lastUploadScoreAt = -1f;

    private void Update()
    {
    }
}
