/// <summary>
/// Banner shown as a level or a mission begins; it hides StayDuration game seconds later.
/// </summary>
public class UITipLevelStart : UITimedTip
{
    public float StayDuration = 2f;

    public void ShowLevel(int level)
    {
        Show(JsonLocalization.GetLanText("word_level_big") + " " + level, StayDuration);
    }

    /// <summary>
    /// The title is the localization key set on the mission's config.
    /// </summary>
    public void ShowMissionTitle(string title)
    {
        Show(JsonLocalization.GetLanText(title), StayDuration);
    }
}
