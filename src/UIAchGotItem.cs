/*
 * Fills one achievement entry in the UI from a GameAchievementBase and keeps a reference to it, so
 * a share panel can be opened for it later. ShowAsGotAch must run before OpenSharePanel, which
 * passes on the stored AchItem.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIAchGotItem : MonoBehaviour
{
    public Image Icon;
    
    public Text Name1;

    public Text Desc1;

    public Text Name2;

    public Text Desc2;

    public GameObject PhoneGO;

    public GameObject CommGO;
    
    // Instance变量数据：
    public GameAchievementBase AchItem;

    /// <summary>
    /// Both name and description pairs get identical text, and every call shows PhoneGO and hides
    /// CommGO.
    /// </summary>
    public void ShowAsGotAch(GameAchievementBase item)
    {
        AchItem = item;
        Icon.sprite = Resources.Load<Sprite>(item.GetIconPath());
        Icon.color = item.GetIconColor();

        Name1.text = item.GetAchLocalDispName();
        Desc1.text = item.GetAchLocalDesc();

        Name2.text = item.GetAchLocalDispName();
        Desc2.text = item.GetAchLocalDesc();

        PhoneGO.SetActive(true);
        CommGO.SetActive(false);
    }

    public void OpenSharePanel()
    {
        MonoSingleton<UICanvas>.Instance.PanelAchievement.OpenAchShow(AchItem);
    }
}
