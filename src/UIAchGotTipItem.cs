using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup for one achievement just reached. A shown popup destroys itself StayDuration seconds of
/// unscaled time later; the template, never shown, stays.
/// </summary>
public class UIAchGotTipItem : MonoBehaviour
{
    public Image Icon;
    public Text TxtName;
    public Text TxtDesc;
    public float StayDuration = 3f;

    protected float _destroyAt = -1f;

    public void DispAchievementItem(GameAchievementBase item)
    {
        Icon.sprite = Resources.Load<Sprite>(item.GetIconPath());
        Icon.color = item.GetIconColor();
        TxtName.text = item.GetAchLocalDispName();
        TxtDesc.text = item.GetAchLocalDesc();
        _destroyAt = Time.unscaledTime + StayDuration;
    }

    private void Update()
    {
        if (_destroyAt > 0 && _destroyAt <= Time.unscaledTime)
        {
            _destroyAt = -1f;
            Destroy(gameObject);
        }
    }
}
