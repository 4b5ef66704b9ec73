/// <summary>
/// Warnings about a boss or a dangerous enemy, each a tip named after it; once SetCautionNeverShow
/// has saved a caution, it is not shown again.
/// </summary>
public class UICautionsCtrl : UINamedTipsCtrl
{
    public float StayDuration = 3f;

    /// <summary>
    /// The saved flag is read now, not when the delay ends, so callers may mark the caution as
    /// never-show right after this call.
    /// </summary>
    public void CheckAndShowTip(string cautionName, float delay)
    {
        if (GameSave.GetInt(GameDef.SAVE_CAUTION_PREFIX + cautionName, 0) > 0)
        {
            return;
        }
        ShowTip(cautionName, delay, StayDuration);
    }

    public static void SetCautionNeverShow(string cautionName)
    {
        GameSave.SetInt(GameDef.SAVE_CAUTION_PREFIX + cautionName, 1);
    }
}
