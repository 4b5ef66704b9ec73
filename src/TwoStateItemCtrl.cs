using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A row of items that each show one of two states, e.g. stars got or not got. Each item holds
/// its "off" look as its first child and its "on" look as its second.
/// </summary>
public class TwoStateItemCtrl : MonoBehaviour
{
    public GameObject ItemTemplate;
    public List<GameObject> Items = new List<GameObject>();

    /// <summary>
    /// Replaces the items with count copies of ItemTemplate under parent.
    /// </summary>
    public void SetInitItems(Transform parent, int count)
    {
        for (int i = 0; i < Items.Count; ++i)
        {
            Destroy(Items[i]);
        }
        Items.Clear();

        for (int i = 0; i < count; ++i)
        {
            GameObject item = Instantiate(ItemTemplate, parent);
            item.SetActive(true);
            Items.Add(item);
        }
    }

    /// <summary>
    /// The first value items show "on", the rest "off"; with 5 items and value 2 it reads on, on,
    /// off, off, off.
    /// </summary>
    public void DispItemsByIntValue(int value)
    {
        for (int i = 0; i < Items.Count; ++i)
        {
            Items[i].transform.GetChild(0).gameObject.SetActive(i >= value);
            Items[i].transform.GetChild(1).gameObject.SetActive(i < value);
        }
    }
}
