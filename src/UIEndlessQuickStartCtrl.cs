using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Quick start of the endless mode: while its toggle is on, the next run gets the items named in
/// ItemClassNames and begins further on (see EndlessLevelModeCtrl.StartEndless).
/// </summary>
public class UIEndlessQuickStartCtrl : MonoBehaviour
{
    public Toggle QuickToggle;
    public string[] ItemClassNames;

    /// <summary>
    /// Null when quick start is off.
    /// </summary>
    public Item[] GetQuickStartItem()
    {
        if (!QuickToggle.isOn || ItemClassNames == null || ItemClassNames.Length == 0)
        {
            return null;
        }
        Item[] items = new Item[ItemClassNames.Length];
        for (int i = 0; i < ItemClassNames.Length; i++)
        {
            items[i] = (Item)Assembly.GetExecutingAssembly().CreateInstance(ItemClassNames[i]);
        }
        return items;
    }

    /// <summary>
    /// A quick start is used once; the toggle is switched off for the next run.
    /// </summary>
    public void ClearQuickItems()
    {
        QuickToggle.isOn = false;
    }
}
