using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Wave counter shown as a wave of a multi-wave level begins; it hides itself StayDuration game
/// seconds later.
/// </summary>
public class UITipWaveStart : MonoBehaviour
{
    public GameObject TipGO;
    public Text TxtTip;
    public float StayDuration = 2f;

    protected float _hideAt = -1f;

    /// <summary>
    /// wave counts from 1.
    /// </summary>
    public void ShowWave(int wave)
    {
        TxtTip.text = JsonLocalization.GetLanText("word_wave") + " " + wave;
        TipGO.SetActive(true);
        _hideAt = Time.time + StayDuration;
    }

    private void Update()
    {
        if (_hideAt > 0 && _hideAt <= Time.time)
        {
            _hideAt = -1f;
            TipGO.SetActive(false);
        }
    }
}
