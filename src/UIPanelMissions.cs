/*
 * Lists missions ten per page and opens on the page holding the next mission to play. The
 * equipment button stays locked until MissionEquipLock reports it unlocked.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPanelMissions : UIPanel
{
    public Text TxtRange;
    public Transform MissionBlockGrids;

    public int CurrentPageNo = 1;

    public GameObject EquipmentLockMask;
    public Button BtnEquipment;

    public override void OpenPanel()
    {
        base.OpenPanel();

        int maxCompleted = MissionModeCtrl.GetMaxCompletedLevel();
        int pageLen = 10;
        // Integer division picks the page after the last full ten: 0 completed gives page 1, and
        // 20 gives page 3 (21-30). When every mission is done, the decrement stays on the last
        // page instead of moving one past it.
        this.CurrentPageNo = maxCompleted / pageLen + 1;
        if (maxCompleted == MissionModeCtrl.MaxMissionNumber)
            this.CurrentPageNo--;

        DispCurrentPage();
        DispEquipment();
    }

    public void DispCurrentPage()
    {
        int missionStart = (CurrentPageNo - 1) * 10 + 1;
        int missionEnd = missionStart + 9;
        TxtRange.text = missionStart + " - " + missionEnd;

        // Mission numbers follow the order in which the items are found, so the first item gets
        // missionStart and the rest count up from it.
        UIMissionItem[] items = MissionBlockGrids.GetComponentsInChildren<UIMissionItem>();
        for(int i = 0; i < items.Length; ++i)
        {
            items[i].MissionNumber = missionStart + i;
            items[i].DispMission();
        }
    }

    public void DispEquipment()
    {
        MissionEquipLock equipLock = new MissionEquipLock();
        if(equipLock.HasUnlocked())
        {
            EquipmentLockMask.SetActive(false);
            BtnEquipment.interactable = true;
        } else
        {
            EquipmentLockMask.SetActive(true);
            BtnEquipment.interactable = false;
        }
    }
}
