using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands out copies of Template. Each copy carries a PoolItemTag pointing back here, so a copy
/// that was recycled (inactive, under this pool) is handed out again instead of a new one.
/// </summary>
public class GamePlayObjPool : MonoBehaviour
{
    public GameObject Template;

    protected List<Transform> _items = new List<Transform>();

    protected virtual void Awake()
    {
    }

    /// <summary>
    /// Returns an active copy under parent, placed as the template is; its IPoolItem is reset for
    /// the new use.
    /// </summary>
    public Transform Fetch(Transform parent)
    {
        // Copies destroyed elsewhere are dropped.
        _items.RemoveAll(t => t == null);

        Transform item = _items.Find(t => !t.gameObject.activeSelf);
        if (item != null)
        {
            item.SetParent(parent, false);
            item.localPosition = Template.transform.localPosition;
            item.localRotation = Template.transform.localRotation;
            item.localScale = Template.transform.localScale;
        }
        else
        {
            item = Instantiate(Template, parent).transform;
            item.name = Template.name;
            PoolItemTag tag = item.GetComponent<PoolItemTag>();
            if (tag == null)
            {
                tag = item.gameObject.AddComponent<PoolItemTag>();
            }
            tag.ToRecycleParent = transform;
            _items.Add(item);
        }

        item.gameObject.SetActive(true);
        IPoolItem poolItem = item.GetComponent<IPoolItem>();
        if (poolItem != null)
        {
            poolItem.ReuseReset();
        }
        return item;
    }
}
