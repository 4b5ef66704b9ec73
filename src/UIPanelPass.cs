/*
 * Ends a run. Opening the panel destroys the current gameplay. The finish variants either show
 * tutorial content or hand over to the story panel's ending, with the hard one also opening the
 * credits, before this panel closes.
 */
using UnityEngine;

public class UIPanelPass : UIPanel
{
    public GameObject TutorialThings;

    public override void OpenPanel()
    {
        base.OpenPanel();

        MonoSingleton<GamePlayCtrl>.Instance.DestroyCurrentGamePlay();
    }

    public void ShowAsTutorailFinish()
    {
        TutorialThings.SetActive(true);
    }

    public void ShowAsNormalFinish()
    {
        TutorialThings.SetActive(false);
        MonoSingleton<UICanvas>.Instance.PanelStory.OpenPanel();
        MonoSingleton<UICanvas>.Instance.PanelStory.ShowNormalEndStory();
        this.ClosePanel();
    }

    public void ShowAsHardFinish()
    {
        TutorialThings.SetActive(false);
        MonoSingleton<UICanvas>.Instance.PanelStory.OpenPanel();
        MonoSingleton<UICanvas>.Instance.PanelStory.ShowHardEndStory();
        MonoSingleton<UICanvas>.Instance.PanelCredit.OpenInGameEnd();
        this.ClosePanel();
    }
}
