/// <summary>
/// Wave counter shown as a wave of a multi-wave level begins.
/// </summary>
public class UITipWaveStart : UITimedTip
{
    /// <summary>
    /// wave counts from 1.
    /// </summary>
    public void ShowWave(int wave)
    {
        Show(JsonLocalization.GetLanText("word_wave") + " " + wave);
    }
}
