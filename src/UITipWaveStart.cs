/// <summary>
/// Wave counter shown as a wave of a multi-wave level begins; it hides StayDuration game seconds
/// later.
/// </summary>
public class UITipWaveStart : UITimedTip
{
    public float StayDuration = 2f;

    /// <summary>
    /// wave counts from 1.
    /// </summary>
    public void ShowWave(int wave)
    {
        Show(JsonLocalization.GetLanText("word_wave") + " " + wave, StayDuration);
    }
}
