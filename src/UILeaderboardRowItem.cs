/*
 * Holds the text, tag and colors for one leaderboard row; the row hides itself on Start.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UILeaderboardRowItem : MonoBehaviour
{
    public Text TxtRank;
    public Text TxtNickName;
    public Text TxtScore;

    public GameObject SelfTagGO;

    public Color OtherColor;
    public Color SelfColor;

    public void Start()
    {
        this.gameObject.SetActive(false);
    }
}
