/*
 * Positive card that, in endless mode, adds a rolled score bonus to the run's runtime score and
 * then refreshes the level-complete panel so the new total is shown. In other modes it does
 * nothing.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class CIAddScore : CardItem
{
    private int _score;
    public override ECategory GetCategory()
    {
        return ECategory.Positive;
    }


    public override String GetName()
    {
        return "ci_add_score";
    }

    public override String GetDescribe()
    {
        return "ci_add_score";
    }


    public override String GetIconPath()
    {
        return "Sprites/UI/Icons/Cards/AddScore";
    }

    public override String GetExplanation()
    {
        return "+" + GetScore();
    }

    
    public void SetScore(int score)
    {
        _score = score;
    }

    public override void Reroll() {
        // The drawn index is shifted up by 2 and multiplied by 20; for example, an index of 3
        // gives (3 + 2) * 20 = 100.
        int score = (RandomUtil.RandomIdx(8) + 2) * 20;
        SetScore(score);
    }
    
    public int GetScore()
    {
        // Zero marks an unrolled score, so the first read rolls a value and later reads return the
        // same one.
        if (_score == 0) {
            Reroll();
        }
        return _score;
    }
    
    public override void RunEffect()
    {
        if (GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless)
        {
            GamePlayCtrl.Instance.EndlessLevelMode.ScoreGotInRuntime += GetScore();
            
            UICanvas.Instance.PanelEndlessLevelComplete.RefreshScore();
        }
    }
}
