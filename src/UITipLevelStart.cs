using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Banner shown as a level or a mission begins. It hides itself StayDuration game seconds later; a
/// new call replaces the text and restarts the wait.
/// </summary>
public class UITipLevelStart : MonoBehaviour
{
    public GameObject TipGO;
    public Text TxtTip;
    public float StayDuration = 2f;

    protected float _hideAt = -1f;

    public void ShowLevel(int level)
    {
        Show(JsonLocalization.GetLanText("word_level_big") + " " + level);
    }

    /// <summary>
    /// The title is the localization key set on the mission's config.
    /// </summary>
    public void ShowMissionTitle(string title)
    {
        Show(JsonLocalization.GetLanText(title));
    }

    protected void Show(string txt)
    {
        TxtTip.text = txt;
        TipGO.SetActive(true);
        _hideAt = Time.time + StayDuration;
    }

    private void Update()
    {
        // A negative value means no hide is pending.
        if (_hideAt > 0 && _hideAt <= Time.time)
        {
            _hideAt = -1f;
            TipGO.SetActive(false);
        }
    }
}
