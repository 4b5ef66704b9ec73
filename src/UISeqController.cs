/*
 * Keeps a cursor over an ordered list of UISeqItem entries for keyboard or gamepad navigation. It
 * steps to the next or previous item that is active in the hierarchy and not in a temporary skip
 * list. Each step calls RunLeaveHover on the old item and RunHover on the new one, and confirm is
 * forwarded to the current item. Items point back here through Owner, so pointer hover can set the
 * cursor by item. On enable, confirm can be blocked for a delay in unscaled time, and Update lifts
 * the block.
 */
using System.Collections.Generic;
using UnityEngine;

public class UISeqController : MonoBehaviour
{
    public List<UISeqItem> ItemList;
    /// <summary>
    /// Holds positions in ItemList, not items, so each entry names the same item only while the
    /// list order stays unchanged.
    /// </summary>
    protected List<int> tempSkipIdxList = new List<int>();

    public bool IsOnEnableFromFirst;
    public float ConfirmOnEnableDelay;
    /// <summary>
    /// A value of -1 means no pending unblock; otherwise it is the unscaled time at which Update
    /// re-enables confirm.
    /// </summary>
    protected float confirmResumeAt = -1f;
    protected bool confirmUsable = true;

    /// <summary>
    /// Gates only SetIdxByItem, the pointer-driven path; the Move methods and SetIdxByIdx ignore
    /// it.
    /// </summary>
    public bool Usable = true;
    /// <summary>
    /// A value of -1 means no item is current.
    /// </summary>
    protected int _idx = -1;

    public int StartIdx = -1;
    public bool InitOnAwake = true;
    public bool IsEveryOtherRunLeaveFocus;

    public void ResetParams()
    {
        // Clears the list as well, so a new ItemList must be assigned before navigating, because
        // the navigation methods read ItemList.Count directly.
        _idx = -1;
        ItemList = null;
    }

    public void InitIdx()
    {
        _idx = -1;
        if (ItemList == null || ItemList.Count == 0)
        {
            Debug.LogWarning("ItemList is null or empty");
            return;
        }

        // Starting from -1, this lands on the first usable item and hovers it; if every item is
        // inactive or skipped, _idx stays at -1.
        MoveToNextIdx();
        if (_idx < 0)
        {
            Debug.LogError("All items in ItemList is not active in heirarchy!");
            return;
        }

        // Reached only when a usable item exists; Owner lets each item route pointer selection
        // back through SelectMe.
        for (int i = 0; i < ItemList.Count; i++)
        {
            ItemList[i].Owner = this;
        }
    }

    private void Awake()
    {
        if (InitOnAwake)
        {
            InitIdx();
        }

        // StartIdx overrides the choice made by InitIdx, and every other item gets RunLeaveHover
        // so that only the start item shows hover.
        if (StartIdx >= 0)
        {
            SetIdxByIdx(StartIdx);

            for (int i = 0; i < ItemList.Count; i++)
            {
                if (i != StartIdx)
                    ItemList[i].RunLeaveHover();
            }
        }
    }

    public void OnEnable()
    {
        if (IsOnEnableFromFirst)
        {
            // Resetting to -1 first means MoveToNextIdx has no previous item to unhover, so the
            // loop below clears hover on every other item instead.
            _idx = -1;
            MoveToNextIdx();

            for (int i = 0; i < ItemList.Count; i++)
            {
                if (i != _idx)
                    ItemList[i].RunLeaveHover();
            }
        }

        // Example: a delay of 0.5 set at unscaled time 10 blocks ConfirmCurrentItem until Update
        // sees a time of 10.5 or later.
        if(ConfirmOnEnableDelay>0)
        {
            confirmUsable = false;
            confirmResumeAt = Time.unscaledTime + ConfirmOnEnableDelay;
        }
    }

    protected void Update()
    {
        if(confirmResumeAt>0 && confirmResumeAt <= Time.unscaledTime)
        {
            confirmResumeAt = -1;
            confirmUsable = true;
        }
    }

    public void MoveToNextIdx()
    {
        // On the last slot there is nothing further to try.
        if (_idx == ItemList.Count - 1)
            return;

        int idxTemp = _idx;
        // Scans forward for the first slot that is neither skipped nor inactive; if none is found,
        // _idx stays put and no hover events fire.
        for (int i = _idx + 1; i < ItemList.Count; i++)
        {
            bool isSkip = false;
            for (int j = 0; j < tempSkipIdxList.Count; j++)
            {
                if (i == tempSkipIdxList[j])
                {
                    isSkip = true;
                }
            }

            if (!isSkip && ItemList[i].gameObject.activeInHierarchy)
            {
                _idx = i;
                break;
            }
        }

        if (idxTemp != _idx)
        {
            // idxTemp is -1 on the first move, so there is no earlier item to unhover.
            if(idxTemp>=0)
                ItemList[idxTemp].RunLeaveHover();

            ItemList[_idx].RunHover();
        }
    }

    public void MoveToPrevIdx()
    {
        if (_idx < 0)
        {
            Debug.LogError("idx is -1, can not move!");
            return;
        }

        if (_idx == 0)
            return;

        int idxTemp = _idx;
        // Mirror of the forward scan, stopping at the nearest usable slot below the current one.
        for (int i = _idx - 1; i >= 0; i--)
        {
            bool isSkip = false;
            for (int j = 0; j < tempSkipIdxList.Count; j++)
            {
                if (i == tempSkipIdxList[j])
                {
                    isSkip = true;
                }
            }

            if (!isSkip && ItemList[i].gameObject.activeInHierarchy)
            {
                _idx = i;
                break;
            }
        }

        if (idxTemp != _idx)
        {
            ItemList[idxTemp].RunLeaveHover();
            ItemList[_idx].RunHover();
        }
    }

    public void ConfirmCurrentItem()
    {
        if (_idx < 0)
            return;

        // Blocked while the delay set in OnEnable is still running.
        if (!confirmUsable)
            return;

        ItemList[_idx].RunOnConfirm();
        Debug.Log("ConfirmCurrentItem");
    }

    public UISeqItem GetCurrentItem()
    {
        if (_idx < 0 || _idx >= ItemList.Count)
            return null;
        return ItemList[_idx];
    }

    public List<UISeqItem> GetNotCurrentItems()
    {
        // Returns null rather than an empty list when no item is current.
        if (_idx < 0 || _idx >= ItemList.Count)
            return null;

        List<UISeqItem> outList = new List<UISeqItem>();
        for (int i = 0; i < ItemList.Count; i++)
        {
            if (i != _idx)
            {
                outList.Add(ItemList[i]);
            }
        }
        return outList;
    }

    public void SetIdxByItem(UISeqItem item)
    {
        if (!Usable)
            return;

        int idxTemp = _idx;

        // Matches items by reference; an item that is absent or skipped leaves _idx unchanged.
        for (int i = 0; i < ItemList.Count; i++)
        {
            if (ItemList[i] == item)
            {
                bool isSkip = false;
                for (int j = 0; j < tempSkipIdxList.Count; j++)
                {
                    if (i == tempSkipIdxList[j])
                    {
                        isSkip = true;
                    }
                }

                if (!isSkip)
                {
                    _idx = i;
                    break;
                }
            }
        }

        // Hover events fire only when a previous item existed, so when _idx was -1 the new item
        // becomes current without RunHover.
        if (idxTemp >= 0 && idxTemp != _idx)
        {
            ItemList[idxTemp].RunLeaveHover();
            ItemList[_idx].RunHover();
        }
    }

    public int GetIdx()
    {
        return _idx;
    }

    public void SetIdxByIdx(int idx)
    {
        int idxTemp = _idx;
        // An out-of-range idx is ignored; unlike the Move methods, this does not check the skip
        // list or the active state.
        if (idx >= 0 && idx < ItemList.Count)
        {
            _idx = idx;
        }
        if (idxTemp != _idx)
        {
            if (idxTemp >= 0)
                ItemList[idxTemp].RunLeaveHover();
            ItemList[_idx].RunHover();
        }
    }

    public void AddTempSkipIdxByItem(UISeqItem item)
    {
        for (int i = 0; i < ItemList.Count; i++)
        {
            if (ItemList[i] == item)
            {
                // A duplicate add is ignored, and skipping the current item does not move the
                // cursor off it.
                for (int j = 0; j < tempSkipIdxList.Count; j++)
                {
                    if (i == tempSkipIdxList[j])
                    {
                        return;
                    }
                }
                tempSkipIdxList.Add(i);
                return;
            }
        }
    }

    public void RemoveTempSkipIdxByItem(UISeqItem item)
    {
        for (int i = 0; i < ItemList.Count; i++)
        {
            if (ItemList[i] == item)
            {
                // Removes the matching skip entry; an item that is absent or not skipped is a
                // no-op.
                for (int j = 0; j < tempSkipIdxList.Count; j++)
                {
                    if (i == tempSkipIdxList[j])
                    {
                        Debug.Log("RemoveTempSkipIdxByItem OK");
                        tempSkipIdxList.RemoveAt(j);
                        return;
                    }
                }
            }
        }
    }
}
