/// <summary>
/// Banner shown as a level or a mission begins.
/// </summary>
public class UITipLevelStart : UITimedTip
{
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
}
