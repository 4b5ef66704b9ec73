/*
 * Drives mission mode. StartMission builds a MissionCtrl for the static ToGoMissionNumber and
 * starts it. It then runs the effect of each weapon and skill item named in the config and shows
 * the tutorial and title. When the level ends, CurrentMissionFinishDo records progress, runs a
 * StarItem for the stars earned, scores and saves the run, and opens the completion panel.
 * Progress and scores persist through GameSave keys.
 */
using UnityEngine;

public class MissionModeCtrl : MonoBehaviour {

	public MissionCtrl CurrMission;



	public void StartMission()
	{
		CurrMission = CreateMission();
		CurrMission.StartLevel();

		// Config is already set here because StartLevel prepares the level synchronously, even
		// when the first wave waits for LevelStartDelay.
		if (!string.IsNullOrEmpty(CurrMission.Config.GunSlot0))
		{
			// Empty slot names are skipped, and a name with no matching item runs nothing.
			WeaponItem item = DevCtrl.GetWeaponItemByNameString(CurrMission.Config.GunSlot0);
			if (item != null)
			{
				item.RunEffect();
			}
		}


		if (!string.IsNullOrEmpty(CurrMission.Config.GunSlot1))
		{
			WeaponItem item = DevCtrl.GetWeaponItemByNameString(CurrMission.Config.GunSlot1);
			if (item != null)
			{
				item.RunEffect();
			}
		}


		if (!string.IsNullOrEmpty(CurrMission.Config.SkillSlot0))
		{
			SkillItem item = DevCtrl.GetSkillItemByNameString(CurrMission.Config.SkillSlot0);
			if (item != null)
			{
				item.RunEffect();
			}
		}


		if (!string.IsNullOrEmpty(CurrMission.Config.SkillSlot1))
		{
			SkillItem item = DevCtrl.GetSkillItemByNameString(CurrMission.Config.SkillSlot1);
			if (item != null)
			{
				item.RunEffect();
			}
		}




		UICanvas.Instance.TutorialCtrl.RunMissionTutorial(ToGoMissionNumber);

		if (!string.IsNullOrEmpty(CurrMission.Config.Title))
		{
			UICanvas.Instance.TipLevelStart.ShowMissionTitle(CurrMission.Config.Title);
		}


	}

	public MissionCtrl CreateMission()
	{
		GameObject missionObject = new GameObject("MissionCtrl");
		missionObject.transform.SetParent(this.transform);
		MissionCtrl mission = missionObject.AddComponent<MissionCtrl>();
		mission.MissionNumber = ToGoMissionNumber;
		return mission;
	}

	public void CurrentMissionFinishDo()
	{
		// Completion is recorded before stars and score, and uses the static mission number rather
		// than CurrMission.
		RefreshMaxCompletedLevel();
		GameEventDealer.DealEvent(GameEventsDef.EEvent.MissionComplete);

        int awardedStarNumber = MissionAward.GetStarNumberOfMission(ToGoMissionNumber);
        int starGotByTake = 0;
        if (CurrMission != null)
        {
            starGotByTake = CurrMission.StarGotInRuntime;
            CurrMission.StarGotInRuntime = 0; // banked here with the award, not again on leaving
        }

        // Example: 1 awarded plus 2 picked up gives 3 stars. A StarItem is granted only when the
        // total is above 0.
        int starThisTime = awardedStarNumber + starGotByTake;

        if (starThisTime > 0)
        {
            StarItem star = new StarItem();
            star.Amount = starThisTime;
            star.RunEffect();
        }

		int score = GetMissionScore();
		SaveMissionScore(ToGoMissionNumber,score);

        // The run is over: the next mission's StartGame may run.
        GamePlayCtrl.Instance.ValidGamePlaying = false;
        UICanvas.Instance.PanelMissionComplete.OpenAndShow(ToGoMissionNumber, starThisTime, score);

	}





    /// <summary>
    /// Starts at 3, adds 1 for mission 2, subtracts the HP loss, and never goes below 1; on mission
    /// 2 with a loss of 2 the score is 2.
    /// </summary>
    public int GetMissionScore()
    {
        int score = 3;
        // HP values are cut to whole numbers before subtracting: MaxHP 5 and CurrentHP 3.6 give a
        // loss of 2.
        int hpLoss = (int)GamePlayCtrl.Instance.Player.MaxHP - (int)GamePlayCtrl.Instance.Player.CurrentHP;

        if (ToGoMissionNumber == 2)
        {
            score += 1;
        }


        score -= hpLoss;

        if (score < 1)
        {
            score = 1;
        }


        return score;
    }

    ///////////////////////////////////////////////////////////
    /////mission get to


    public static int ToGoMissionNumber = 0;
	public static int MaxMissionNumber = 10;

    /// <summary>
    /// With MaxMissionNumber 10, this is false once ToGoMissionNumber reaches 10 or more.
    /// </summary>
    public static bool HasNextMission()
    {
        if (ToGoMissionNumber >= MaxMissionNumber)
        {
            return false;
        }
        return true;
    }

    public static void SetToNextMission()
    {
        // This call never pushes the number past MaxMissionNumber.
        if (ToGoMissionNumber < MaxMissionNumber)
        {
            ToGoMissionNumber += 1;
        }
    }
    


    public static int GetMaxCompletedLevel()
    {
        return GameSave.GetInt("MaxCompleteLvl", 0);
    }

    public static void SetMaxCompletedLevel(int newMax)
    {
        GameSave.SetInt("MaxCompleteLvl",newMax);
    }

    public static void RefreshMaxCompletedLevel()
    {
        int max = GetMaxCompletedLevel();
        // The stored value only rises here, so replaying an earlier mission keeps the higher
        // record.
        if (ToGoMissionNumber > max)
        {
            SetMaxCompletedLevel(ToGoMissionNumber);
        }
    }

    /// <summary>
    /// Unlocked and completed share the one stored value.
    /// </summary>
    public static int GetMaxUnlockedMission()
    {
        return GetMaxCompletedLevel();
    }

    



    public void SaveMissionScore(int missionNumber, int score)
    {
        // Each mission has its own key, such as MissionScore_3; reading a key that was never saved
        // gives 0.
        GameSave.SetInt("MissionScore_" + missionNumber, score);
    }

    public static int GetMissionScore(int missionNumber)
    {
        return GameSave.GetInt("MissionScore_" + missionNumber, 0);
    }

}
