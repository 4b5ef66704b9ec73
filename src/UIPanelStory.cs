/*
 * Plays one of three stories as a slideshow of steps, each with an image and localized text.
 * ShowNextStep advances the slideshow, either when called directly or from Update after
 * AutoNextDelay seconds of unscaled time. While the panel is active it freezes the game: player
 * control is off, a stop vote is added and Time.timeScale is held at zero, which is why timers and
 * fades use unscaled time. Closing after the last step releases control, and what follows depends
 * on which story was played.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIPanelStory : UIPanel
{
    [Serializable]
    public class StoryStep
    {
        public string ImageName;
        public string TxtKey;
    }

    public Image BG;
    public Image Img;
    public Text Text;

    public float AutoNextDelay = 5;
    /// <summary>
    /// Unscaled time at which Update advances to the next step; -1 means no advance is pending.
    /// </summary>
    protected float _autoGoNextTimeAt = -1;
    /// <summary>
    /// Unscaled time at which Update starts the Intro music; -1 means none is pending.
    /// </summary>
    protected float _toPlayBGMTime = -1f;

    public enum EPlayStory
    {
        Begin,
        NormalEnd,
        HardEnd
    }
    protected EPlayStory _playStory;
    /// <summary>
    /// Index of the step on screen. The Show methods set it to -1 so that their ShowNextStep call
    /// lands on step 0.
    /// </summary>
    protected int _playIdx;

    public List<StoryStep> BeginStorySteps;
    public List<StoryStep> NormalEndStorySteps;
    public List<StoryStep> HardEndStorySteps;

    public void PlayIntroBGM()
    {
        // The Intro music starts from Update about 0.1 seconds later, not in this call.
        _toPlayBGMTime = Time.unscaledTime + 0.1f;
    }

    public void ShowBeginStory()
    {
        _playStory = EPlayStory.Begin;
        _playIdx = -1;

        Img.gameObject.SetActive(false);

        ShowNextStep();
        PlayIntroBGM();
    }

    public void ShowNormalEndStory()
    {
        _playStory = EPlayStory.NormalEnd;
        _playIdx = -1;

        Img.gameObject.SetActive(false);
        ShowNextStep();
        PlayIntroBGM();
    }

    public void ShowHardEndStory()
    {
        _playStory = EPlayStory.HardEnd;
        _playIdx = -1;

        Img.gameObject.SetActive(false);
        ShowNextStep();
        PlayIntroBGM();
    }

    public void ShowNextStep()
    {
        List<StoryStep> steps = null;
        if (_playStory == EPlayStory.Begin)
        {
            steps = BeginStorySteps;
        }
        else if (_playStory == EPlayStory.NormalEnd)
        {
            steps = NormalEndStorySteps;
        }
        else if (_playStory == EPlayStory.HardEnd)
        {
            steps = HardEndStorySteps;
        }

        // Each step restarts the countdown. With AutoNextDelay at 5 and unscaled time at 12,
        // Update advances at 17.
        _autoGoNextTimeAt = Time.unscaledTime + AutoNextDelay;

        // On the last index the story closes instead of advancing. An empty list gives -1 >= -1
        // and closes at once.
        if (_playIdx >= steps.Count - 1)
        {
            _autoGoNextTimeAt = -1;
            // 看完整个故事
            ClosePanel();
            return;
        }

        _playIdx++;

        StoryStep step = steps[_playIdx];
        // A step with no image name leaves the previous image on screen.
        if (!string.IsNullOrEmpty(step.ImageName))
        {
            Img.color = new Color(1, 1, 1, 0);
            Img.gameObject.SetActive(true);

            Img.sprite = Resources.Load<Sprite>("Sprites/UI/Story/" + step.ImageName);
            Img.SetNativeSize();

            // SetUpdate(true) runs the fade on unscaled time, because timeScale is held at zero
            // here.
            Img.DOFade(1, 1f).SetUpdate(true);
        }

        Text.color = new Color(1, 1, 1, 0);
        Text.text = JsonLocalization.GetLanText(step.TxtKey);
        Text.DOFade(1, 1f).SetUpdate(true);
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        GamePlayCtrl.Instance.PlayCtrlAble = false;
        MonoSingleton<GamePlayCtrl>.Instance.AddVoteStopCtrl();

        MonoSingleton<UICanvas>.Instance.LoadingPanel.ClosePanel();
        
    }

    protected override void OnDisable()
    {
        base.OnDisable();

        if(GamePlayCtrl.Instance != null)
        {
            GamePlayCtrl.Instance.PlayCtrlAble = true;
            GamePlayCtrl.Instance.RemoveVoteStopCtrl();
        }

        // Only the opening story leads into battle music, and only the normal ending returns to
        // the main panel; the hard ending does neither here.
        if(_playStory == EPlayStory.Begin)
        {
            GameBGMCtrl.Instance.PlayBGMByName("BattleNormal", true);
        }

        if(_playStory == EPlayStory.NormalEnd)
        {
            UICanvas.Instance.EnterMainPanel();
        }
    }

    public void Update()
    {
        // Forcing control off every frame overrides any other code that turns it back on while the
        // story shows.
        if (GamePlayCtrl.Instance.PlayCtrlAble)
            GamePlayCtrl.Instance.PlayCtrlAble = false;

        if (_autoGoNextTimeAt > 0 && 
            _autoGoNextTimeAt <= Time.unscaledTime)
        {
            ShowNextStep();
        }

        if(_toPlayBGMTime > 0 &&
            _toPlayBGMTime <= Time.unscaledTime)
        {
            _toPlayBGMTime = -1;
            GameBGMCtrl.Instance.PlayBGMByName("Intro", true);
        }

        if (this.gameObject.activeInHierarchy && Time.timeScale > 0.1f)
        {
            Time.timeScale = 0;
        }
    }
}
