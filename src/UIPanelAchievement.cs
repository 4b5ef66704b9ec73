using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lists the reached achievements and shows one of them large for sharing.
/// </summary>
public class UIPanelAchievement : UIPanel
{
    public UIAchGotItem ItemTmplt;
    public Transform ItemParent;

    public GameObject AchShowArea;
    public Image ShowIcon;
    public Text ShowName;
    public Text ShowDesc;

    protected List<UIAchGotItem> _items = new List<UIAchGotItem>();

    /// <summary>
    /// The rows are cloned from the template as needed and filled again on every open, so
    /// achievements reached since the last visit are listed.
    /// </summary>
    protected override void OnEnable()
    {
        base.OnEnable();
        ItemTmplt.gameObject.SetActive(false);
        AchShowArea.SetActive(false);

        GameAchievementBase[] achs = GameRuntimeAchMgr.AllAchs;
        int shownCount = 0;
        for (int i = 0; i < achs.Length; i++)
        {
            if (!achs[i].HasReached())
            {
                continue;
            }
            if (shownCount == _items.Count)
            {
                GameObject go = Instantiate(ItemTmplt.gameObject, ItemParent);
                go.SetActive(true);
                _items.Add(go.GetComponent<UIAchGotItem>());
            }
            _items[shownCount++].ShowAsGotAch(achs[i]);
        }
    }

    public void OpenAchShow(GameAchievementBase item)
    {
        ShowIcon.sprite = Resources.Load<Sprite>(item.GetIconPath());
        ShowIcon.color = item.GetIconColor();
        ShowName.text = item.GetAchLocalDispName();
        ShowDesc.text = item.GetAchLocalDesc();
        AchShowArea.SetActive(true);
    }

    public void CloseAchShow()
    {
        AchShowArea.SetActive(false);
    }
}
