/*
 * Locks the endless-mode button until one normal level is passed or 30 plays are reached. Each
 * frame it keeps the lock overlay and the button state in line, and it tells the sequence
 * controller to skip or include this item.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndlessLockCtrl : MonoBehaviour
{
    public Button Btn;
    public GameObject LockGO;
    public UISeqController SeqController;

    private bool _isUnlocked;

    public void Start()
    {
        // Start repeats the OnEnable check, so the unlock state and sequence skip are applied on
        // the first frame too.
        OnEnable();
    }

    public void OnEnable()
    {
        // _isUnlocked is only ever set to true here, so once unlocked the button stays unlocked
        // for the component's lifetime.
        if(GameStatistic.GetStatNumber(GameStatistic.EItem.PassNormalCnt) >= 1 || GameStatistic.GetStatNumber(GameStatistic.EItem.PlayTimes)>=30) //通关一关普通引导，或者已经游玩了30次及以上
        {
            _isUnlocked = true;
        }

        var seqItem = GetComponent<UISeqItem>();
        if (seqItem != null)
        {
            if (_isUnlocked)
            {
                SeqController.RemoveTempSkipIdxByItem(seqItem);
            }
            else
            {
                SeqController.AddTempSkipIdxByItem(seqItem);
            }
        }
    }

    private void Update()
    {
        if (_isUnlocked)
        {
            // Acts only while the overlay is still showing, so unlocking changes the overlay and
            // button just once.
            if (LockGO.activeInHierarchy)
            {
                LockGO.SetActive(false);
                Btn.interactable = true;
            }
        }
        else
        {
            Btn.interactable = false;
            if (!LockGO.activeInHierarchy)
            {
                LockGO.SetActive(true);
            }
        }
    }
}
