using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A tip that hides itself the given game seconds after it was last shown; a new Show replaces the
/// text and restarts the wait.
/// </summary>
public class UITimedTip : MonoBehaviour
{
    public GameObject TipGO;
    public Text TxtTip;

    protected float _hideAt = -1f;

    protected void Show(string txt, float stayDuration)
    {
        TxtTip.text = txt;
        TipGO.SetActive(true);
        _hideAt = Time.time + stayDuration;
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
