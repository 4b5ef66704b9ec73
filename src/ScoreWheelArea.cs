/*
 * Shows a score wheel. StartRollScore builds five awards scaled by the endless level number and
 * shuffles a display copy. After one unscaled second, Update cycles the shown value every 0.05 s.
 * StopAndReceiveScore stops the cycle, draws the real award by weight regardless of what was on
 * screen, adds it to the run's score and swaps Stop for OK. _nextShowScore above zero means
 * rolling, and -1 means stopped.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreWheelArea : MonoBehaviour
{
    #region UI
    public Text TxtAwardDisp;
    public GameObject BtnStop;
    public GameObject BtnOk;
    #endregion

    #region logic
    private int[] _awards = null;
    private int[] _awardsWeight = null;

    private int[] _dispAwards = null;
    private int _dispIdx = 0;
    #endregion

    #region funcs
    public void StartRollScore()
    {
        // Returns if already showing, so a second call cannot restart a roll in progress.
        if(this.gameObject.activeInHierarchy)
        {
            return;
        }
        this.gameObject.SetActive(true);

        // Setup rolling logic//
        _awards = new int[5];
        // Awards scale with the level; for example, level 5 gives 50, 80, 110, 175 and 200.
        _awards[0] = 10* MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.LevelNumber;
        _awards[1] = 16 * MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.LevelNumber;
        _awards[2] = 22 * MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.LevelNumber;
        _awards[3] = 35 * MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.LevelNumber;
        _awards[4] = 40 * MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.LevelNumber;

        _awardsWeight = new int[5];
        // Weights sum to 100, with the two middle awards the heaviest and the top award the
        // lightest.
        _awardsWeight[0] = 18;
        _awardsWeight[1] = 35;
        _awardsWeight[2] = 35;
        _awardsWeight[3] = 8;
        _awardsWeight[4] = 4;

        _dispAwards = new int[5];
        _dispAwards[0] = _awards[0];
        _dispAwards[1] = _awards[1];
        _dispAwards[2] = _awards[2];
        _dispAwards[3] = _awards[3];
        _dispAwards[4] = _awards[4];
        _dispIdx = 0;
        // Shuffling only changes the order the values flash in; the payout is drawn from _awards.
        RandomUtil.Shuffle(_dispAwards);
        _nextShowScore = Time.unscaledTime + 1f;
        BtnStop.SetActive(true);
        BtnOk.SetActive(false);
        // Shows the first value at once, since _nextShowScore is already positive here.
        RollNext();
    }

    public void RollNext()
    {
        if(_nextShowScore<0f)
        {
            return;
        }

        TxtAwardDisp.text = "+" + _dispAwards[_dispIdx];
        _dispIdx++;
        if(_dispIdx>= _dispAwards.Length)
        {
            _dispIdx = 0;
        }
    }

    public void StopAndReceiveScore()
    {
        _nextShowScore = -1f;
        // The payout is drawn by weight alone and does not depend on whichever value was on screen
        // when Stop was pressed.
        int rolledValue = _awards[RandomUtil.RandomIdxUseWeight(_awardsWeight)];
        TxtAwardDisp.text = "+" + rolledValue;

        MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.ScoreGotInRuntime += rolledValue;
        BtnStop.SetActive(false);
        BtnOk.SetActive(true);
    }

    float _nextShowScore = -1f;
    private void Update()
    {
        if(_nextShowScore>0f && _nextShowScore<= Time.unscaledTime)
        {
            _nextShowScore = Time.unscaledTime + 0.05f;
            RollNext();
        }
    }

    public void CloseMe()
    {
        this.gameObject.SetActive(false);
    }
    #endregion

    protected void OnEnable()
    {
        // Pauses the level-complete category chooser while the wheel is open; OnDisable resumes
        // it.
        MonoSingleton<UICanvas>.Instance.PanelEndlessLevelComplete.StopCategoryChooseSeqCtrl();
    }

    protected void OnDisable()
    {
        MonoSingleton<UICanvas>.Instance.PanelEndlessLevelComplete.ResumeCategoryChooseSeqCtrl();
    }
}
