using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A tip that hides itself StayDuration game seconds after it was last shown; a new Show replaces
/// the text and restarts the wait.
/// </summary>
public class UITimedTip : MonoBehaviour
{
    public GameObject TipGO;
    public Text TxtTip;
    public float StayDuration = 2f;

    protected float _hideAt = -1f;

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
