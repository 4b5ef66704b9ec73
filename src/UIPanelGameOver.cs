/*
 * Shows the end-of-run results panel for arcade and endless play and drives the optional
 * reward-multiplier video ads. When the panel is enabled, OnEnable works in this order: roll the
 * multiplier, record arcade death and star statistics, fill the arcade texts, switch to the
 * endless or arcade layout, set up the multiplier button when ads are in use, and finally destroy
 * the current gameplay. The star amounts read during this pass are kept in SavedGot and
 * EndlessSavedGot. RefreshAfterMultiAward and RefreshEndlessAfterMultiAward later redraw the texts
 * from the stored amount plus an addition. The exit and research buttons call CheckPlayGameEndAds
 * before leaving the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIPanelGameOver : UIPanel
{
    public GameObject ArcadeThings;
    public Text DieAtTxt;
    public Text DiedTimesTxt;
    public Text MoneyAdd;
    public Text MoneyTotal;
    public Image KilledBy;
    public Text DeathTips;
    public GameObject ADProtectBG;
    public GameObject BtnMultiAward;
    public Text TxtAwardMulti;
    public Text TxtAwardMultiAmt;
    public GameObject BtnEndlessMultiAward;
    public Text TxtEndlessAwardMulti;
    public Text TxtEndlessAwardMultiAmt;
    public GameObject NoAdsVerArea;
    public GameObject AdsVerArea;
    public GameObject EndlessBtnArea;
    public GameObject PCArcadeBtnArea;
    public GameObject PCEndlessBtnArea;
    public GameObject ArcadeArea;
    public GameObject EndlessArea;
    public Text TxtScoreThis;
    public GameObject TxtNewHighScore;
    public Text TxtScoreBest;
    public Text TxtSubmodeInfo;
    public Text TxtDeadAt;
    public Text TxtDeadAtTimes;
    public Text TxtStarGet;
    public Text TxtStarTotal;
    public GameObject BigTitle;
    public GameObject ResumeFromShareBtn;
    /// <summary>
    /// Cap, in UI units, for the height of the killed-by image. Sprite bounds are in world units
    /// and are multiplied by 100 before they are compared with this value.
    /// </summary>
    protected float _maxKilledByImgHeight = 180;

    /// <summary>
    /// Arcade stars earned this run, stored by RefreshDieAtTxt. It is the base for the multiplier
    /// bonus text and for RefreshAfterMultiAward.
    /// </summary>
    public int SavedGot;
    /// <summary>
    /// Endless stars earned this run, stored at the end of ShowAsEndless and used the same way as
    /// SavedGot.
    /// </summary>
    public int EndlessSavedGot;
    /// <summary>
    /// Set by GenAwardMulti at the start of OnEnable, before any multiplier text is built from it.
    /// </summary>
    public int AwardMulti;

    /// <summary>
    /// Awake runs once per object, so the ad button listeners are added only once, even though the
    /// panel is enabled again for every game over.
    /// </summary>
    protected void Awake()
    {
        Debug.Log("_maxKilledByImgHeight=" + _maxKilledByImgHeight);
        BtnMultiAward.SetActive(false);

        if (ADUtil.IsUsingAD())
        {
            NoAdsVerArea.SetActive(false);
            AdsVerArea.SetActive(true);
            BtnMultiAward.SetActive(true);
            BtnEndlessMultiAward.SetActive(true);
            BtnMultiAward.GetComponent<Button>().onClick.AddListener(ADUtil.Instance.ShowMultiAwardVideoAD);
            BtnEndlessMultiAward.GetComponent<Button>().onClick.AddListener(ADUtil.Instance.ShowEndlessMultiAwardVideoAD);
        }
        else
        {
            NoAdsVerArea.SetActive(true);
            AdsVerArea.SetActive(false);
        }
    }

    /// <summary>
    /// The order matters. GenAwardMulti must run before the multiplier texts are built.
    /// RefreshDieAtTxt sets SavedGot and ShowAsEndless sets EndlessSavedGot before the bonus
    /// amounts are computed. DestroyCurrentGamePlay comes last because every step above reads the
    /// current level mode and player from GamePlayCtrl.
    /// </summary>
    protected override void OnEnable()
    {
        base.OnEnable();

        GenAwardMulti();
        RunDeathStat();
        RefreshDieAtTxt();

        if (GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless)
        {
            ShowAsEndless();
            NoAdsVerArea.SetActive(false);
            AdsVerArea.SetActive(false);
        }
        else
        {
            ArcadeArea.SetActive(true);
            EndlessArea.SetActive(false);

            // In arcade mode the endless button area is hidden in both branches; only the ads or
            // no-ads area differs.
            if (ADUtil.IsUsingAD())
            {
                NoAdsVerArea.SetActive(false);
                AdsVerArea.SetActive(true);
                EndlessBtnArea.SetActive(false);
            }
            else
            {
                NoAdsVerArea.SetActive(true);
                AdsVerArea.SetActive(false);
                EndlessBtnArea.SetActive(false);
            }
        }


        if (ADUtil.IsUsingAD())
        {

            if (GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Arcade)
            {
                BtnMultiAward.SetActive(true);
                TxtAwardMulti.text = "X" + AwardMulti;
                // The text shows only the extra stars the multiplier would add, base × (multiplier
                // − 1); with SavedGot 150 and AwardMulti 2 it reads "+150", with multiplier 3 it
                // would read "+300".
                TxtAwardMultiAmt.text = "+" + SavedGot * (AwardMulti - 1);
                // When no-ads has been purchased, the multiplier video call is made at once
                // instead of waiting for the button.
                if (ADUtil.IsNoAdsPurchased())
                {
                    ADUtil.Instance.ShowMultiAwardVideoAD();
                }
            }
            else if (GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless)
            {
                BtnEndlessMultiAward.SetActive(true);
                TxtEndlessAwardMulti.text = "X" + AwardMulti;
                TxtEndlessAwardMultiAmt.text = "+" + EndlessSavedGot * (AwardMulti - 1);
                if (ADUtil.IsNoAdsPurchased())
                {
                    ADUtil.Instance.ShowEndlessMultiAwardVideoAD();
                }
            }
        }

        GamePlayCtrl.Instance.DestroyCurrentGamePlay();
    }

    /// <summary>
    /// Arcade only: adds one death to the cached per-level counter for the current difficulty, adds
    /// one to at most one star-bucket counter, then saves the caches. RefreshDieAtTxt later reads
    /// the same per-level counter for its text.
    /// </summary>
    public void RunDeathStat()
    {

        if (GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Arcade)
        {
            if (GamePlayCtrl.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Easy)
            {
                // Assumes the per-level death items are consecutive in EItem, starting at level 1;
                // level 3 on easy maps to LevelDeathNLv1 + 2.
                GamePlayCtrl.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.LevelDeathNLv1 + (int)GamePlayCtrl.Instance.ArcadeLevelMode.LevelNumber - 1, 1);
            }
            else if (GamePlayCtrl.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Hard)
            {
                GamePlayCtrl.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.LevelDeathHLv1 + (int)GamePlayCtrl.Instance.ArcadeLevelMode.LevelNumber - 1, 1);
            }

            if (GamePlayCtrl.Instance.ArcadeLevelMode != null)
            {
                int starsGot = GamePlayCtrl.Instance.ArcadeLevelMode.StarGotInRuntime;
                // The buckets are exclusive and checked from the top: 3500 stars counts only
                // toward the 3000 bucket, and anything under 2000 counts toward none.
                if (starsGot >= 5000)
                {
                    GamePlayCtrl.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.GotMoneyOver5000Cnt, 1);
                }
                else if (starsGot >= 3000)
                {
                    GamePlayCtrl.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.GotMoneyOver3000Cnt, 1);
                }
                else if (starsGot >= 2000)
                {
                    GamePlayCtrl.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.GotMoneyOver2000Cnt, 1);
                }
            }
            GamePlayCtrl.Instance.RuntimeStat.SaveCaches();
        }
    }

    /// <summary>
    /// Arcade only, and does nothing when DieAtTxt is unassigned. It closes any tutorial UI, then
    /// fills the level label, the death count, the star texts, the killed-by image and a tip.
    /// </summary>
    public void RefreshDieAtTxt()
    {
        if (DieAtTxt != null)
        {
            if (GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Arcade)
            {
                if (GamePlayCtrl.Instance.ArcadeLevelMode.IsTutorial)
                {
                    UICanvas.Instance.TutorialCtrl.CloseAll();
                }
                DieAtTxt.gameObject.SetActive(true);
                // A level with several waves is labelled with a 1-based wave suffix; level 3 at
                // wave index 1 gives "<word_level> 3-2", while a single-wave level gives
                // "<word_level> 3".
                if (GamePlayCtrl.Instance.ArcadeLevelMode.CurrentLevelCtrl.Waves.Length > 1)
                {
                    DieAtTxt.text = JsonLocalization.GetLanText("word_level") + " " + GamePlayCtrl.Instance.ArcadeLevelMode.LevelNumber + "-" + (GamePlayCtrl.Instance.ArcadeLevelMode.CurrentLevelCtrl.CurrentIdx + 1);
                }
                else
                {
                    DieAtTxt.text = JsonLocalization.GetLanText("word_level") + " " + GamePlayCtrl.Instance.ArcadeLevelMode.LevelNumber;
                }

                int deadTimes = 0;
                if (GamePlayCtrl.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Easy)
                {
                    deadTimes = GameStatistic.GetStatNumber(GameStatistic.EItem.LevelDeathNLv1 + (int)GamePlayCtrl.Instance.ArcadeLevelMode.LevelNumber - 1);
                }
                else if (GamePlayCtrl.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Hard)
                {
                    deadTimes = GameStatistic.GetStatNumber(GameStatistic.EItem.LevelDeathHLv1 + (int)GamePlayCtrl.Instance.ArcadeLevelMode.LevelNumber - 1);
                }
                DiedTimesTxt.text = JsonLocalization.GetLanText("death_tip_this_level_times", deadTimes + "");

                SavedGot = (int)GamePlayCtrl.Instance.ArcadeLevelMode.StarGotInRuntime;
                MoneyAdd.text = "+" + GamePlayCtrl.Instance.ArcadeLevelMode.StarGotInRuntime;
                // The total is shown as the global amount plus this run's stars, whereas
                // RefreshAfterMultiAward later shows StarAmount alone.
                MoneyTotal.text = "" + (GameGlobalData.StarAmount + (int)GamePlayCtrl.Instance.ArcadeLevelMode.StarGotInRuntime);

                if (GamePlayCtrl.Instance.Player.KilledBySR != null)
                {
                    KilledBy.gameObject.SetActive(true);
                    KilledBy.sprite = GamePlayCtrl.Instance.Player.KilledBySR.sprite;
                    RectTransform rt = KilledBy.GetComponent<RectTransform>();
                    Debug.Log("GamePlayCtrl.Instance.Player.KilledBySR.bounds.size.y=" + GamePlayCtrl.Instance.Player.KilledBySR.sprite.bounds.size.y * 100);
                    // Oversized sprites are scaled to the cap while keeping their aspect ratio:
                    // bounds of 1.2 × 2.4 units give 120 × 240, which is over 180, so the size
                    // becomes 90 × 180.
                    if (GamePlayCtrl.Instance.Player.KilledBySR.sprite.bounds.size.y * 100 > _maxKilledByImgHeight)
                    {
                        rt.sizeDelta = new Vector2(GamePlayCtrl.Instance.Player.KilledBySR.sprite.bounds.size.x * 100 * (_maxKilledByImgHeight / (GamePlayCtrl.Instance.Player.KilledBySR.sprite.bounds.size.y * 100)), _maxKilledByImgHeight);
                    }
                    else
                    {
                        // Otherwise the sprite keeps its own size × 100; the z component is
                        // dropped when the Vector3 becomes a Vector2.
                        rt.sizeDelta = GamePlayCtrl.Instance.Player.KilledBySR.sprite.bounds.size * 100;
                    }
                }
                else
                {
                    KilledBy.gameObject.SetActive(false);
                }
                DeathTips.text = GetDeathTip();
            }
            else
            {
                DieAtTxt.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Starts with five general tips. If the killer's wrap name matches one of the listed cases,
    /// the list is replaced by tips for that enemy. One entry is then picked with
    /// RandomUtil.RandomIdx.
    /// </summary>
    public string GetDeathTip()
    {
        List<string> tips = new List<string>();
        tips.Add(JsonLocalization.GetLanText("death_tip_good_system"));
        tips.Add(JsonLocalization.GetLanText("death_tip_fast_switch"));
        tips.Add(JsonLocalization.GetLanText("death_tip_fun_no_restore"));
        tips.Add(JsonLocalization.GetLanText("death_tip_more_vision"));
        tips.Add(JsonLocalization.GetLanText("death_tip_right_gun"));

        switch (GamePlayCtrl.Instance.Player.KilledByWrapName)
        {
            case "Boss001_wrap_Lizard":
                tips.Clear();
                tips.Add(JsonLocalization.GetLanText("death_tip_boss_equip"));
                break;
            case "Boss002_wrap_WolfKing":
                tips.Clear();
                tips.Add(JsonLocalization.GetLanText("panel_caution_boss_wolfking"));
                break;
            case "Boss003_wrap_Millipede":
                tips.Clear();
                tips.Add(JsonLocalization.GetLanText("death_tip_boss_equip"));
                break;
            case "Boss004_wrap_Punk":
                tips.Clear();
                tips.Add(JsonLocalization.GetLanText("death_tip_boss_equip"));
                tips.Add(JsonLocalization.GetLanText("death_tip_right_gun"));
                tips.Add(JsonLocalization.GetLanText("panel_caution_boss_punk_laser_protect"));
                break;
            case "Enemy007_wrap_JumpPink":
            case "Enemy007_wrap_JumpPinkEX":
                tips.Clear();
                tips.Add(JsonLocalization.GetLanText("death_tip_you_jump"));
                break;
            case "Enemy033_wrap_CursedHeart":
            case "Enemy033_wrap_CursedHeartEX":
                tips.Clear();
                tips.Add(JsonLocalization.GetLanText("death_tip_cursed_heart"));
                break;
            case "Enemy001_wrap":
            case "Enemy002_wrap":
            case "Enemy011_wrap_Worm":
                tips.Clear();
                tips.Add(JsonLocalization.GetLanText("death_tip_are_you_serious"));
                break;
            case "Enemy021_wrap_StarAward":
                tips.Clear();
                tips.Add(JsonLocalization.GetLanText("death_tip_money"));
                break;
            case "Enemy043_wrap_LaserBoy":
                tips.Clear();
                tips.Add(JsonLocalization.GetLanText("death_tip_laser_boy"));
                break;
        }

        if (tips.Count > 0)
        {
            return tips[RandomUtil.RandomIdx(tips.Count)];
        }
        else
        {
            return "";
        }
    }

    public void GenAwardMulti()
    {
        // Maps a roll out of 100: values below 70 give 2, values from 70 to 89 give 3, and the
        // rest give 4.
        int r = (int)RandomUtil.RandomIdx(100);
        if (r < 70)
        {
            AwardMulti = 2;
        }
        else if (r >= 70 && r < 90)
        {
            AwardMulti = 3;
        }
        else
        {
            AwardMulti = 4;
        }

        AwardMulti = 2;
    }

    /// <summary>
    /// Redraws the arcade reward as the stored stars plus the addition and reads the total from
    /// StarAmount alone. Hiding the button stops the bonus from being offered again on this panel.
    /// </summary>
    public void RefreshAfterMultiAward(int addition)
    {
        MoneyAdd.text = "+" + (SavedGot + addition);
        MoneyTotal.text = "" + GameGlobalData.StarAmount;
        BtnMultiAward.SetActive(false);
    }
    /// <summary>
    /// Endless version of RefreshAfterMultiAward, built from EndlessSavedGot and the endless star
    /// texts.
    /// </summary>
    public void RefreshEndlessAfterMultiAward(int addition)
    {
        TxtStarGet.text = "+" + (EndlessSavedGot + addition);
        TxtStarTotal.text = "" + GameGlobalData.StarAmount;
        BtnEndlessMultiAward.SetActive(false);
    }

    /// <summary>
    /// isAward chooses between the free award video and the plain video ad.
    /// </summary>
    public void StartShowVideoAD(bool isAward = false)
    {
        if (isAward)
        {
            ADUtil.Instance.ShowFreeAwardVideo();
        }
        else
        {
            ADUtil.Instance.ShowVideoAD();
        }
    }


    public void ShowVideoAD()
    {
        ADUtil.Instance.ShowVideoAD();
    }

    public void ShowFreeAwardVideoAD()
    {
        ADUtil.Instance.ShowFreeAwardVideo();
    }

    public void CancelADProtectBG()
    {
        ADProtectBG.SetActive(false);
    }

    /// <summary>
    /// Runs only when ads are in use and no-ads has not been bought. The play count used is one
    /// less than the stored PlayTimes, so a stored 11 gives 10 and passes the "&gt; 9" test, while
    /// a stored 10 does not. Passing also requires the award video to be unused for at least the
    /// 1200 interval ADUtil measures.
    /// </summary>
    public void CheckPlayGameEndAds()
    {
        if (ADUtil.IsUsingAD() && !ADUtil.IsNoAdsPurchased())
        {
            int totalPlayTimes = GameStatistic.GetStatNumber(GameStatistic.EItem.PlayTimes) - 1;

            bool isHaveAdPlayed = false;

            if (totalPlayTimes > 9 && ADUtil.Instance.IsAwardVideoNotHitForLong(1200))
            {
                isHaveAdPlayed = true;
                StartShowVideoAD();
                ADUtil.Instance.OnAwardVideoStart();
            }
            if (!isHaveAdPlayed && ADUtil.Instance.IsAwardVideoNotHitForLong(600))
            {
            }
        }
    }

    /// <summary>
    /// The end-of-game ad check runs before the panel leaves through the canvas.
    /// </summary>
    public void AdsAdaptExit()
    {
        CheckPlayGameEndAds();
        UICanvas.Instance.AdaptExit();
    }

    public void AdsAdaptGoResearch()
    {
        CheckPlayGameEndAds();
        UICanvas.Instance.EnterResearch();
    }


    /// <summary>
    /// Switches to the endless layout, records this run's score as a candidate best and reads the
    /// best back. The new-high-score label shows whenever the stored best equals this run's score.
    /// The dead count for the level is saved before it is read back for display.
    /// </summary>
    public void ShowAsEndless()
    {
        ArcadeArea.SetActive(false);
        EndlessArea.SetActive(true);
        NoAdsVerArea.SetActive(false);
        AdsVerArea.SetActive(false);

        EndlessBtnArea.SetActive(true);
        TxtScoreThis.text = GamePlayCtrl.Instance.EndlessLevelMode.ScoreGotInRuntime.ToString();
        EndlessLevelModeCtrl.SetMaxRankScore(GamePlayCtrl.Instance.EndlessLevelMode.ScoreGotInRuntime);
        int bestScore = EndlessLevelModeCtrl.GetMaxRankScore();
        TxtScoreBest.text = bestScore.ToString();
        if (bestScore == (int)GamePlayCtrl.Instance.EndlessLevelMode.ScoreGotInRuntime)
        {
            TxtNewHighScore.SetActive(true);
        }
        else
        {
            TxtNewHighScore.SetActive(false);
        }

        TxtSubmodeInfo.text = JsonLocalization.GetLanText("");
        TxtDeadAt.text = JsonLocalization.GetLanText("word_level_big") + " " + GamePlayCtrl.Instance.EndlessLevelMode.LevelNumber;
        EndlessLevelModeCtrl.SaveDeadCount(GamePlayCtrl.Instance.EndlessLevelMode.LevelNumber);
        int deadTimes = EndlessLevelModeCtrl.GetDeadCount(GamePlayCtrl.Instance.EndlessLevelMode.LevelNumber);
        TxtDeadAtTimes.text = JsonLocalization.GetLanText("death_tip_this_level_times", deadTimes.ToString());
        TxtStarGet.text = "+" + GamePlayCtrl.Instance.EndlessLevelMode.StarGotInRuntime;
        TxtStarTotal.text = "" + (GameGlobalData.StarAmount + (int)GamePlayCtrl.Instance.EndlessLevelMode.StarGotInRuntime);

        // Stored last, but still before OnEnable builds the endless multiplier text from it.
        EndlessSavedGot = (int)GamePlayCtrl.Instance.EndlessLevelMode.StarGotInRuntime;
    }

    public void Share()
    {
        UICanvas.Instance.ShareMe();
    }

    public void ShowResumeFromShareBtn()
    {
        ResumeFromShareBtn.SetActive(true);
    }

    /// <summary>
    /// Brings back the endless buttons and hides the big title.
    /// </summary>
    public void ResumeFromShare()
    {
        EndlessBtnArea.SetActive(true);
        BigTitle.SetActive(false);
    }

    /// <summary>
    /// Shows a fixed alert for 2.2 seconds instead of opening a leaderboard.
    /// </summary>
    public void OpenLeaderboard()
    {
        UICanvas.Instance.TipAlert.ShowAlertInfo("暂未开放排行榜", 2.2f);
    }
}
