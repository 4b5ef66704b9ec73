/*
 * Runs one endless-mode session, from setup through level changes to reward offers. Static "to go"
 * options are set beforehand and copied in by StartEndless, which applies quick-start items and
 * flare mode, builds the first level, and subscribes GoNextLevel to the level-complete panel so
 * each confirm replaces the level controller with the next one. Per-level score is settled in
 * CurrentLevelFinishDo before the panel opens. ShouldEnterBossRoom rolls boss encounters, and the
 * three Get*CategoryItems methods build reward offers by cloning the level's reward config,
 * blanking excluded names and drawing by weight without repeats. Best rank score and per-level
 * death counts persist through GameSave.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class EndlessLevelModeCtrl : MonoBehaviour
{
   /// <summary>
   /// Static so the choice survives until StartEndless reads it; SetNextToGoOptions writes all
   /// three together.
   /// </summary>
   public static ESubMode ToGoSubMode = ESubMode.Arcade;
   public static EIllumination ToGoIllumination = EIllumination.Normal;
   public static ArcadeLevelModeCtrl.ECharactor ToGoCharactor =
      ArcadeLevelModeCtrl.ECharactor.Archer;
   /// <summary>
   /// Overwritten from the ToGo statics in StartEndless, so inspector values last only until a run
   /// starts.
   /// </summary>
   public ESubMode SubMode = ESubMode.Arcade;
   public EIllumination Illumination = EIllumination.Normal;
   public ArcadeLevelModeCtrl.ECharactor Charactor = ArcadeLevelModeCtrl.ECharactor.Archer;

   public int SMArcadeStartGuessDPS = 260;
   public int SMRandomRunStartGuessDPS = 500;

   public enum ESubMode
   {
      Arcade,
      RandomRun
   }

   public enum EIllumination
   {
      Normal,
      Flare
   }

   /// <summary>
   /// Only stores the options for the next StartEndless call; a session that is already running
   /// keeps the values it copied.
   /// </summary>
   public static void SetNextToGoOptions(ESubMode sm, EIllumination ei, 
      ArcadeLevelModeCtrl.ECharactor ch)
   {
      ToGoSubMode = sm;
      ToGoIllumination = ei;
      ToGoCharactor = ch;
   }
   
   /// <summary>
   /// Keeps the best score only: the value is written only when strictly greater than the saved
   /// one. With 500 saved, 480 or 500 changes nothing and 520 replaces it.
   /// </summary>
   public static void SetMaxRankScore(int rank)
   {
      int lastR = GetMaxRankScore();
      if (rank > lastR)
      {
         GameSave.SetInt("ENDLESS_RANK_SCORE", rank);
      }
   }
   
   public static int GetMaxRankScore()
   {
      // Reads 0 when nothing has been saved yet.
      return GameSave.GetInt("ENDLESS_RANK_SCORE", 0);
   }
   
   /// <summary>
   /// Read, add one, write back under a key per level, so level 5 uses "ENDLESS_DEAD_CNT_5" and its
   /// first death stores 1.
   /// </summary>
   public static void SaveDeadCount(int level)
   {
      int cnt = GetDeadCount(level);
      cnt++;
      GameSave.SetInt("ENDLESS_DEAD_CNT_"+level, cnt);
   }
   
   public static int GetDeadCount(int level)
   {
      return GameSave.GetInt("ENDLESS_DEAD_CNT_"+level, 0);
   }

   /// <summary>
   /// Raised by GoNextLevel before each level is built, so the first level is 1, or 4 after a quick
   /// start sets this to 3.
   /// </summary>
   public ObscuredInt LevelNumber = 0;

   public ObscuredInt WaveStartRestoreHPRate = 0;

   /// <summary>
   /// RestoreCanUseCnt is the allowance per run; _restoreCanUseRuntime is what is left, copied from
   /// it in StartEndless and counted down by UseRestoreHP.
   /// </summary>
   public ObscuredInt RestoreCanUseCnt = 2;
   protected ObscuredInt _restoreCanUseRuntime = 2;
   
   /// <summary>
   /// StarGotInRuntime is zeroed in StartEndless. ScoreGotInRuntime is the run total: 300 from a
   /// quick start, plus combo and extra-rate score from CurrentLevelFinishDo.
   /// </summary>
   public ObscuredInt StarGotInRuntime = 0;
   public ObscuredInt ScoreGotInRuntime = 0;

   /// <summary>
   /// Per-level parts, zeroed by ResetScore at each GoNextLevel; BaseScoreThisLevel is raised by
   /// EXScoreRate at level end.
   /// </summary>
   public ObscuredInt BonusScoreThisLevel = 0;
   public ObscuredInt BaseScoreThisLevel = 0;
   public ObscuredInt NoDamageComboScoreThisLevel = 0;
   public ObscuredInt AdditionScorePercent = 0;

   /// <summary>
   /// Counts levels in a row finished without damage. CurrentLevelFinishDo adds one first, so a
   /// broken combo (-1) ends the level at 0 and earns no combo score.
   /// </summary>
   public ObscuredInt NoDamageCombo = 0;
   public void SetNoDamageComboBroken()
   {
      // -1 rather than 0 because the level-end increment must land on 0, not 1.
      NoDamageCombo = -1;
   }

   /// <summary>
   /// EXScoreRate is a percent bonus on this level's base score, zeroed at level end after being
   /// copied into LastLevelEXScoreRate. NextNoDMGMulti scales the combo score and goes back to 1 at
   /// level end.
   /// </summary>
   public ObscuredInt LastLevelEXScoreRate = 0;
   public ObscuredInt EXScoreRate = 0;
   public ObscuredInt NextNoDMGMulti = 1;
   
   /// <summary>
   /// Sets the allowance and the remaining count together, so the change also applies mid-run.
   /// </summary>
   public void SetRestoreCnt(int i = 2)
   {
      RestoreCanUseCnt = i;
      _restoreCanUseRuntime = i;
   }

   /// <summary>
   /// Child object made by CreateLevel; GoNextLevel destroys it before building the next one.
   /// </summary>
   public EndlessLevelCtrl CurrentLevelCtrl;
   
   public NotCalculateThingsCtrl NotCalculateThingCtrl;
   
   /// <summary>
   /// Set only by StartEndless, so OnDestroy tries to unsubscribe only when a subscription was
   /// made.
   /// </summary>
   private bool _hasStartEndless = false;
   /// <summary>
   /// Each boss phase can be chosen at most once per session; the flags only turn true.
   /// </summary>
   private bool _hasMeetBossP1 = false;
   
   private bool _hasMeetBossP2 = false;

   /// <summary>
   /// Set by ShouldEnterBossRoom and put back to Normal by GoNextLevel. The HugeWave values are
   /// treated there as not being boss rooms.
   /// </summary>
   public enum ENextToGoType
   {
      Normal,
      BossP1Lv1,
      BossP1Lv2,
      BossP2Lv1,
      BossP2Lv2,
      HugeWaveLv1,
      HugeWaveLv2
   }

   public ENextToGoType NextToGoType = ENextToGoType.Normal;

   public int LastShowCardLevel = 0;
   public bool HasGotBadCardThisTime = false;
   
   /// <summary>
   /// Reset at each level start and end; its TimeFaster flag decides whether OnDestroy restores the
   /// time scale.
   /// </summary>
   public EndlessRuntimeExtra RuntimeExtra;

   public void StartEndless()
   {
      _hasStartEndless = true;
      
      // Takes the options picked before the run; they stay fixed for the rest of the session.
      SubMode = ToGoSubMode;
      Illumination = ToGoIllumination;
      Charactor = ToGoCharactor;
      
      if (SubMode == ESubMode.Arcade)
      {
         // Arcade runs start by running the effect of a new WIRifleGun item.
         new WIRifleGun().RunEffect();
      }

      // If quick-start items were chosen, each effect runs and the session jumps ahead:
      // LevelNumber 3 makes the GoNextLevel below open level 4, the queue is cleared so the items
      // are not applied again, and 300 score is credited.
      Item[] quickItems = MonoSingleton<UICanvas>.Instance.PanelGuardSubMode.EndlessModeCtrl
         .QuickStartCtrl.GetQuickStartItem();
      if (quickItems != null)
      {
         for (int i = 0; i < quickItems.Length; i++)
         {
            quickItems[i].RunEffect();
         }
         LevelNumber = 3;
         MonoSingleton<UICanvas>.Instance.PanelGuardSubMode.EndlessModeCtrl.QuickStartCtrl
            .ClearQuickItems();

         ScoreGotInRuntime = 300;
      }
      
      if (Illumination == EIllumination.Flare)
      {
         //照明弹模式直接开状态
         MonoSingleton<GamePlayCtrl>.Instance.LightSector.SetBlind();
         MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.FlashLight.StartFlareMode();
      }

      // Refills the restore count before the first level.
      _restoreCanUseRuntime = RestoreCanUseCnt;
      StarGotInRuntime = 0;
      
      // The first level is started directly; later levels come from the panel confirm subscribed
      // just below.
      GoNextLevel();

      UIPanelEndlessLevelComplete panel = MonoSingleton<UICanvas>.Instance.PanelEndlessLevelComplete;
      // Ties level progress to the completion panel; OnDestroy removes this handler.
      panel.OnConfirmAction += GoNextLevel;

      if (ADUtil.IsUsingAD())
      {
         ADUtil.IsNoAdsPurchased();
      }
      
      MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.SetCharactor(Charactor);
      
      // Counts one play in the stat cache; CurrentLevelFinishDo saves the caches.
      MonoSingleton<GamePlayCtrl>.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.PlayTimes, 1);
         
      // Makes sure the run begins at normal speed.
      Time.timeScale = 1f;
   }

   /// <summary>
   /// Undoes what StartEndless set up and marks gameplay as no longer valid.
   /// </summary>
   public void OnDestroy()
   {
      if (_hasStartEndless)
      {
         // Each link is checked so the handler is removed only when the canvas, the panel and its
         // action still exist.
         if (MonoSingleton<UICanvas>.Instance != null && 
             MonoSingleton<UICanvas>.Instance.PanelEndlessLevelComplete != null && 
             MonoSingleton<UICanvas>.Instance.PanelEndlessLevelComplete.OnConfirmAction != null)
         {
            UIPanelEndlessLevelComplete panel = MonoSingleton<UICanvas>.Instance.PanelEndlessLevelComplete;
            panel.OnConfirmAction -= GoNextLevel;
         }
      }

      MonoSingleton<GamePlayCtrl>.Instance.ValidGamePlaying = false;
      // A faster level left midway gives the clock back.
      if (RuntimeExtra.TimeFaster)
      {
         Time.timeScale = 1f;
      }
   }
   
   //得分清零，进入新的一段
   protected void ResetScore()
   {
      // Called from GoNextLevel after the new level has started, so each level's score parts start
      // from zero.
      BaseScoreThisLevel = 0;
      BonusScoreThisLevel = 0;
      NoDamageComboScoreThisLevel = 0;
   }

   /// <summary>
   /// Moves to the next level: removes the old controller and level objects, raises LevelNumber,
   /// builds and starts the new level, then releases its objects and resets per-level state.
   /// </summary>
   public void GoNextLevel()
   {
      if (CurrentLevelCtrl != null)
      {
         // DestroyImmediate removes the old controller now, before its replacement is created in
         // the same frame, rather than at the end of the frame.
         DestroyImmediate(CurrentLevelCtrl.gameObject);
      }

      // Clears any boss choice made by ShouldEnterBossRoom for the level just left.
      NextToGoType = ENextToGoType.Normal;
      
      // Objects from the previous level are cleared first; new ones are released only after
      // StartLevel.
      NotCalculateThingCtrl.DestroyAllThings();
      LevelNumber++;
      
      // LevelNumber is raised first, so the new controller gets the new number.
      CurrentLevelCtrl = CreateLevel(LevelNumber);
      CurrentLevelCtrl.StartLevel();
      
      //这里开始关卡的物件
      NotCalculateThingCtrl.CalculateAndReleaseThings();

      ResetScore();
      RuntimeExtra.ResetInLevelStart();

      if (Illumination == EIllumination.Flare)
      {
         // Adds 7 percentage points at each level start; as the rate is zeroed at level end, a
         // Flare level gets at least 7% extra on its base score.
         EXScoreRate += 7;
      }
   }

   public EndlessLevelCtrl CreateLevel(int levelNumber)
   {
      // Parented under this object, so destroying this controller also takes the level object with
      // it.
      GameObject levelObj = new GameObject("EndlessLevelCtrl");
      levelObj.transform.SetParent(transform);

      EndlessLevelCtrl ctrl = levelObj.AddComponent<EndlessLevelCtrl>();
      ctrl.Level = levelNumber;
      
      var waveCnt = GetWaveCntByLevelNumber(levelNumber);
      // The array is only sized here; its slots start null.
      ctrl.Waves = new WaveCtrl[waveCnt];
      
      return ctrl;
   }
   
   public int GetWaveCntByLevelNumber(int levelNumber)
   {
      // Every level gets one wave whatever the number.
      return 1;
   }

   /// <summary>
   /// Settles the finished level's score, stores and resets the per-level rates, saves statistics
   /// and, in Arcade, opens the completion panel whose confirm calls GoNextLevel.
   /// </summary>
   public void CurrentLevelFinishDo()
   {
      NoDamageCombo++;
      if (NoDamageCombo > 0)
      {
         // Grows with the streak: a combo of 2 becomes 3 here and with multiplier 1 earns 3 × 25 ×
         // 1 = 75.
         NoDamageComboScoreThisLevel = NoDamageCombo * 25 * NextNoDMGMulti;
         ScoreGotInRuntime += NoDamageComboScoreThisLevel;
      }
      
      if (EXScoreRate > 0)
      {
         // Truncated to int: base 250 with rate 7 gives 250 × 0.07 = 17.5, so 17 is added to both
         // the level base (now 267) and the run total.
         int exScore = (int)(BaseScoreThisLevel * (EXScoreRate / 100.0f));
         BaseScoreThisLevel += exScore;
         ScoreGotInRuntime += exScore;
         Debug.Log("EXScoreRate:"+EXScoreRate+", extra score: "+exScore);
      }

      // Keeps the rate for later reads, then clears it so it does not carry into the next level.
      LastLevelEXScoreRate = EXScoreRate;
      EXScoreRate = 0;
      NextNoDMGMulti = 1;
      
      RuntimeExtra.ResetInLevelEnd();
      MonoSingleton<GamePlayCtrl>.Instance.RuntimeStat.SaveCaches();

      // Only Arcade opens the panel here; in RandomRun this method does not lead to GoNextLevel.
      if (SubMode == ESubMode.Arcade)
      {
         MonoSingleton<UICanvas>.Instance.PanelEndlessLevelComplete.OpenAdapt();
      }
   }

   /// <summary>
   /// Flare sessions never get a boss room. Otherwise each boss phase has two level windows; while
   /// a phase's flag is false, a level inside a window rolls RandomIdx(100, false) against a
   /// threshold, and a hit sets the flag and NextToGoType. A miss at level 6 rolls again at 7, then
   /// at 9 and 10 with the lower threshold.
   /// </summary>
   public bool ShouldEnterBossRoom()
   {
      if (Illumination == EIllumination.Flare)
      {
         return false;
      }
      if (!_hasMeetBossP1)
      {
         if (LevelNumber == 6 || LevelNumber == 7)
         {
            if (RandomUtil.RandomIdx(100, false) < 25)
            {
               _hasMeetBossP1 = true;
               NextToGoType = ENextToGoType.BossP1Lv1;
            }
         }
      }
      
      // Checked again because the first window may have set the flag, which skips this later one.
      if (!_hasMeetBossP1)
      {
         if (LevelNumber == 9 || LevelNumber == 10)
         {
            if (RandomUtil.RandomIdx(100, false) < 20)
            {
               _hasMeetBossP1 = true;
               NextToGoType = ENextToGoType.BossP1Lv2;
            }
         }
      }
      
      if (!_hasMeetBossP2)
      {
         if (LevelNumber == 12 || LevelNumber == 13)
         {
            if (RandomUtil.RandomIdx(100, false) < 25)
            {
               _hasMeetBossP2 = true;
               NextToGoType = ENextToGoType.BossP2Lv1;
            }
         }
      }
      
      if (!_hasMeetBossP2)
      {
         if (LevelNumber == 15 || LevelNumber == 16)
         {
            if (RandomUtil.RandomIdx(100, false) < 20)
            {
               _hasMeetBossP2 = true;
               NextToGoType = ENextToGoType.BossP2Lv2;
            }
         }
      }

      // True only for the four boss types; Normal and both HugeWave types return false.
      if (NextToGoType != ENextToGoType.Normal && 
          NextToGoType != ENextToGoType.HugeWaveLv1 &&
          NextToGoType != ENextToGoType.HugeWaveLv2)
      {
         return true;
      }

      return false;
   }

   public void SetHasEnteredBossRoom()
   {
   }

   /// <summary>
   /// Decrements only while above zero, so the count never goes negative and a call with none left
   /// does nothing.
   /// </summary>
   public void UseRestoreHP()
   {
      if (_restoreCanUseRuntime > 0)
      {
         _restoreCanUseRuntime--;
      }
   }

   public bool CanUseRestoreHP()
   {
      return _restoreCanUseRuntime > 0;
   }

   public int GetCanRestoreCnt()
   {
      return _restoreCanUseRuntime;
   }

   /// <summary>
   /// Builds weapon offers: clones this level's gun rewards, blanks guns already equipped and the
   /// base forms of equipped upgraded guns, then draws preparePickCnt names by weight without
   /// repeats. From level 4 each offer gets an upgrade level near the player's best gun.
   /// </summary>
   public Item[] GetGunCategoryItems(int preparePickCnt = 2)
   {
      var rewardConf = MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelConf
         .GetLevelRewardConf(LevelNumber);
      
      ArcadeLevelRewardConf.ItemRewardConf[] allRewardT 
         = new ArcadeLevelRewardConf.ItemRewardConf[rewardConf.Guns.Length];
      for (int i = 0; i < rewardConf.Guns.Length; i++)
      {
         // Cloned so blanking names does not change the shared level config.
         allRewardT[i] = rewardConf.Guns[i].Clone();
      }

      // Type names of the equipped guns; an empty slot stays null and is skipped below.
      string[] two = new string[2];
      if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item != null)
      {
         two[0] = MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item.GetType().Name;
      }

      if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item != null)
      {
         two[1] = MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item.GetType().Name;
      }
      
      for (int i = 0; i < 2; i++)
      {
         if (!string.IsNullOrEmpty(two[i]))
         {
            for (int j = 0; j < allRewardT.Length; j++)
            {
               // Only the first entry with the same class name is blanked; blanking with "" marks
               // an entry for removal when the pool is built.
               if (allRewardT[j].ItemClassName == two[i])
               {
                  allRewardT[j].ItemClassName = ""; //去除已装备的武器
                  break;
               }
            }
         }
      }
      
      // An equipped WISuperHeavyMachinegun removes WIMachineGun from the pool, and an equipped
      // WITriCrossbow removes WICrossbow.
      List<string> needResid = new List<string>();
      if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item != null)
      {
         if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item.GetType().Name ==
             "WISuperHeavyMachinegun")
         {
            needResid.Add("WIMachineGun");
         }
         
         if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item.GetType().Name ==
             "WITriCrossbow")
         {
            needResid.Add("WICrossbow");
         }
      }

      if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item != null)
      {
         if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item.GetType().Name ==
             "WISuperHeavyMachinegun")
         {
            needResid.Add("WIMachineGun");  
         }
         
         if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item.GetType().Name ==
             "WITriCrossbow")
         {
            needResid.Add("WICrossbow");  
         }
      }

      for (int j = 0; j < needResid.Count; j++)
      {
         if (!string.IsNullOrEmpty(needResid[j]))
         {
            for (int i = 0; i < allRewardT.Length; i++)
            {
               if (allRewardT[i].ItemClassName == needResid[j])
               {
                  allRewardT[i].ItemClassName = ""; //去除已装备的武器
                  break;
               }
            }
         }
      }
      
      List<ArcadeLevelRewardConf.ItemRewardConf> readyItemReward 
         = new List<ArcadeLevelRewardConf.ItemRewardConf>();
      // Only entries that still have a name join the pool.
      for (int i = 0; i < allRewardT.Length; i++)
      {
         if (!string.IsNullOrEmpty(allRewardT[i].ItemClassName))
         {
            readyItemReward.Add(allRewardT[i]);
         }
      }
      
      //这是这次选哪些的字符串ID
      string[] useWepTypes = new string[preparePickCnt]; 
      for (int j = 0; j < preparePickCnt; j++)
      {
         //提取权重
         int[] weights = new int[readyItemReward.Count];
         // Weights are rebuilt each round because the previous pick was removed from the list.
         for (int i = 0; i < readyItemReward.Count; i++)
         {
            weights[i] = readyItemReward[i].RandomWeight;
         }
         
         //开始权重随机
         int pickedIdx = RandomUtil.RandomIdxUseWeight(weights);
         useWepTypes[j] = readyItemReward[pickedIdx].ItemClassName;
         //去除已选项
         readyItemReward.RemoveAt(pickedIdx);
      }
      
      //这是这次选择的最低的升级等级上限是玩家装备物品的最高等级
      int niMaxLevel = 0;
      // The highest upgrade level among both gun slots sets the offer range.
      Gun bInfluenceLvGun = MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0;
      Gun bInfluenceLvGun2 = MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1;
      if (bInfluenceLvGun != null)
      {
         if (bInfluenceLvGun.UpgradeLevel > niMaxLevel)
         {
            niMaxLevel = bInfluenceLvGun.UpgradeLevel;
         }
      }
      
      if (bInfluenceLvGun2 != null)
      {
         if (bInfluenceLvGun2.UpgradeLevel > niMaxLevel)
         {
            niMaxLevel = bInfluenceLvGun2.UpgradeLevel;
         }
      }

      // Range is from the highest level minus 2 up to the highest level, both at least 1. Best gun
      // at 5 gives 3 to 5; at 2 gives 1 to 2; no guns gives 1.
      var minLv = niMaxLevel - 2;
      if (minLv < 1)
      {
         minLv = 1;
      }

      var maxLv = niMaxLevel;
      if (maxLv < 1)
      {
         maxLv = 1;
      }

      var re = new Item[preparePickCnt];
      for (int i = 0; i < useWepTypes.Length; i++)
      {
         re[i] = DevCtrl.GetWeaponItemByNameString(useWepTypes[i]);
         // Before level 4 offers keep the level given by GetWeaponItemByNameString; Random.Range
         // with ints excludes the top, hence maxLv + 1.
         if (LevelNumber >= 4)
         {
            ((WeaponItem) re[i]).SetUpgradeLv(Random.Range(minLv, maxLv + 1));
         }
      }

      return re;
   }
   
   /// <summary>
   /// Builds skill offers the same way: clones this level's skill rewards, blanks equipped skills,
   /// locked or disabled skills and, in Flare mode, SIBackLight and SIFlashLight, then draws by
   /// weight without repeats.
   /// </summary>
   public Item[] GetSkillCategoryItems(int preparePickCnt = 2)
   {
      var rewardConf = MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelConf
         .GetLevelRewardConf(LevelNumber);
      
      ArcadeLevelRewardConf.ItemRewardConf[] allRewardT 
         = new ArcadeLevelRewardConf.ItemRewardConf[rewardConf.Skills.Length];
      for (int i = 0; i < rewardConf.Skills.Length; i++)
      {
         allRewardT[i] = rewardConf.Skills[i].Clone();
      }
      
      //两个始装不能在选择
      string[] two = new string[2];
      if (MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot0Item != null)
      {
         two[0] = MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot0Item.GetType().Name;
      }

      if (MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot1Item != null)
      {
         two[1] = MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot1Item.GetType().Name;
      }

      for (int i = 0; i < 2; i++)
      {
         if (!string.IsNullOrEmpty(two[i]))
         {
            for (int j = 0; j < allRewardT.Length; j++)
            {
               if (allRewardT[j].ItemClassName == two[i])
               {
                  allRewardT[j].ItemClassName = ""; //去除已装备的技能
                  break;
               }
            }
         }
      }

      //不能出现当前玩家没有解锁的
      List<SkillItem> allSkills = SkillItemMgr.GetAllSkillItem(false);
      // Every skill that is locked or disabled is blanked by its type name, first match only.
      for (int i = 0; i < allSkills.Count; i++)
      {
         if (!allSkills[i].HasUnlocked() || !allSkills[i].IsEnabled())
         {
            string id = allSkills[i].GetType().Name;
            for (int j = 0; j < allRewardT.Length; j++)
            {
               if (allRewardT[j].ItemClassName == id)
               {
                  allRewardT[j].ItemClassName = "";
                  break;
               }
            }
         }
      }
      
      for (int i = 0; i < allRewardT.Length; i++)
      {
         // In Flare mode the two light skills are never offered.
         if (Illumination == EIllumination.Flare)
         {
            if (allRewardT[i].ItemClassName == "SIBackLight" || 
                allRewardT[i].ItemClassName == "SIFlashLight")
            {
               allRewardT[i].ItemClassName = "";
            }
         }
      }
      
      List<ArcadeLevelRewardConf.ItemRewardConf> readyItemReward 
         = new List<ArcadeLevelRewardConf.ItemRewardConf>();
      for (int i = 0; i < allRewardT.Length; i++)
      {
         if (!string.IsNullOrEmpty(allRewardT[i].ItemClassName))
         {
            readyItemReward.Add(allRewardT[i]);
         }
      }
      
      string[] useWepTypes = new string[preparePickCnt];
      for (int j = 0; j < preparePickCnt; j++)
      {
         int[] weights = new int[readyItemReward.Count];
         for (int i = 0; i < readyItemReward.Count; i++)
         {
            weights[i] = readyItemReward[i].RandomWeight;
            // Newly unlocked items get 100 times their weight, so weight 10 becomes 1000 and is
            // far more likely to be drawn.
            if (UpgradeAbleItem.IsNewUnlockedItem(readyItemReward[i].ItemClassName))
            {
               weights[i] = 100 * weights[i];
               Debug.Log("new item:"+readyItemReward[i].ItemClassName);
            }
         }
         int pickedIdx = RandomUtil.RandomIdxUseWeight(weights);
         
         useWepTypes[j] = readyItemReward[pickedIdx].ItemClassName;
         //去除已选项
         readyItemReward.RemoveAt(pickedIdx);
      }

      var re = new Item[preparePickCnt];
      for (int i = 0; i < useWepTypes.Length; i++)
      {
         // Offers come from names only; nothing here sets upgrade levels.
         re[i] = DevCtrl.GetSkillItemByNameString(useWepTypes[i]);
      }

      return re;
   }
   
   /// <summary>
   /// Builds ability offers. Each config entry becomes the next level the player can take: the
   /// first level if the ability is not owned, the level after the owned one otherwise, or blank
   /// when there is no next level or it is excluded. Special abilities are then added, and null is
   /// returned when fewer than preparePickCnt remain.
   /// </summary>
   public Item[] GetAbilityCategoryItems(int preparePickCnt = 2)
   {
      var rewardConf = MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelConf
         .GetLevelRewardConf(LevelNumber);
     
      ArcadeLevelRewardConf.ItemRewardConf[] allRewardT 
         = new ArcadeLevelRewardConf.ItemRewardConf[rewardConf.Abilities.Length];
      for (int i = 0; i < rewardConf.Abilities.Length; i++)
      {
         allRewardT[i] = rewardConf.Abilities[i].Clone();
      }
      
      // For the Engineer every DefenseBall entry becomes LightningStrike with double weight.
      if (Charactor == ArcadeLevelModeCtrl.ECharactor.Engineer)
      {
         for (int i = 0; i < allRewardT.Length; i++)
         {
            if (allRewardT[i].ItemClassName == "DefenseBall")
            {
               allRewardT[i].ItemClassName = "LightningStrike";
               allRewardT[i].RandomWeight = allRewardT[i].RandomWeight * 2;
            }
         }
      }

      // Called before the name lookups below, which rely on it.
      AbilityRelationMgr.Init();
      
      for (int i = 0; i < allRewardT.Length; i++)
      {
         var exist = MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge
            .GetUsingByName(allRewardT[i].ItemClassName);
         Debug.Log("Item Name:"+allRewardT[i].ItemClassName+" ab is "+exist);

         // Not owned: the entry is replaced by the first-level item name, turning every "Ability"
         // in the name into "AI". When no first level is found, or its item lookup returns null,
         // the entry keeps its config name.
         if (exist == null)
         {
            var firstLvName = AbilityRelationMgr
               .GetFirstLvNameByAbilityName(allRewardT[i].ItemClassName);
            if (!string.IsNullOrEmpty(firstLvName))
            {
               var firstLv
                  = DevCtrl.GetAbilityItemByNameString(firstLvName.Replace("Ability", "AI"));
               if (firstLv != null)
               {
                  // A first level that is locked or disabled removes the whole entry.
                  if (!firstLv.HasUnlocked() || !firstLv.IsEnabled())
                  {
                     allRewardT[i].ItemClassName = "";    
                  }
                  else
                  {
                     var replaceName = firstLvName.Replace("Ability", "AI");
                     allRewardT[i].ItemClassName = replaceName;
                     //战士没有最大血量可删
                     if (Charactor == ArcadeLevelModeCtrl.ECharactor.Barbarrian && 
                         replaceName == "AIMaxHPLv1")
                     {
                        allRewardT[i].ItemClassName = "";
                     }
                     // The Thug is never offered AISkillCDLv1, as the Barbarrian is never offered
                     // AIMaxHPLv1 above.
                     if (Charactor == ArcadeLevelModeCtrl.ECharactor.Thug && 
                         replaceName == "AISkillCDLv1")
                     {
                        allRewardT[i].ItemClassName = "";
                     }
                    
                     // Flare mode drops these three first-level abilities.
                     if (Illumination == EIllumination.Flare && 
                         (replaceName == "AIFlareShockLv1" ||
                          replaceName == "AICenterLightLv1" ||
                          replaceName == "AIVisionLv1"))
                     {
                        allRewardT[i].ItemClassName = "";
                     }
                  }
               }
            } 
         }
         else
         {
            // Owned: offers the next level; an empty next name means the top level is reached and
            // the entry is dropped.
            var nextName
               = AbilityRelationMgr
                  .GetNextLvNameByAbilityName(exist.GetType().Name);
            if (string.IsNullOrEmpty(nextName))
            {
               allRewardT[i].ItemClassName = "";
            }
            else
            {
               var replaceName = nextName.Replace("Ability", "AI");
               allRewardT[i].ItemClassName = replaceName;
            }
         }
      }
      
      List<ArcadeLevelRewardConf.ItemRewardConf> readyItemReward 
         = new List<ArcadeLevelRewardConf.ItemRewardConf>();
      for (int i = 0; i < allRewardT.Length; i++)
      {
         if (!string.IsNullOrEmpty(allRewardT[i].ItemClassName))
         {
            readyItemReward.Add(allRewardT[i]);
         }
      }

      // Special entries are added after the filtering above, so those checks do not apply to them.
      FillSpAbilityToPool(readyItemReward);

      string str = "";
      for (int i = 0; i < readyItemReward.Count; i++)
      {
         str += readyItemReward[i].ItemClassName + ", "; 
      }
      Debug.Log("ready abilities = "+str);

      // Callers must handle null here; with too few entries no draw is made.
      if (readyItemReward.Count < preparePickCnt)
      {
         //有问题 理论上不会出现该情况
         return null;
      }
      
      string[] useWepTypes = new string[preparePickCnt];
      for (int j = 0; j < preparePickCnt; j++)
      {
         int[] weights = new int[readyItemReward.Count];
         for (int i = 0; i < readyItemReward.Count; i++)
         {
            weights[i] = readyItemReward[i].RandomWeight;
            // Same 100 times weight boost for newly unlocked items as in the skill offers.
            if (UpgradeAbleItem.IsNewUnlockedItem(readyItemReward[i].ItemClassName))
            {
               weights[i] = 100 * weights[i];
            }
         }
         int pickedIdx = RandomUtil.RandomIdxUseWeight(weights);

         useWepTypes[j] = readyItemReward[pickedIdx].ItemClassName;
         //去除已选项
         readyItemReward.RemoveAt(pickedIdx);
      }

      var re = new Item[preparePickCnt];
      for (int i = 0; i < useWepTypes.Length; i++)
      {
         re[i] = DevCtrl.GetAbilityItemByNameString(useWepTypes[i]);
      }

      return re;
   }

   /// <summary>
   /// Appends special abilities to the pool, each only when its item is unlocked, the level is high
   /// enough, a matching gun or skill is equipped and the player is not already using it. Each gets
   /// a fixed weight, which the draw may still multiply by 100 for newly unlocked items.
   /// </summary>
   public void FillSpAbilityToPool(List<ArcadeLevelRewardConf.ItemRewardConf> readyConfList)
   {
      var abilityItem = DevCtrl.GetAbilityItemByNameString("AISilverBulletLv1");
      // Silver bullet: level 10 or later, a WIRifleGun in either slot, SilverBulletLv1 not in use;
      // weight 2000.
      if (abilityItem != null && abilityItem.HasUnlocked() && abilityItem.IsEnabled())
      {
         //银弹在10关后出现
         if (LevelNumber >= 10)
         {
            if ((MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item != null &&
                 MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item
                    .GetType().Name == "WIRifleGun") || 
                (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item != null &&
                 MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item
                    .GetType().Name == "WIRifleGun"))
            {
               if (MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.SilverBulletLv1.State ==
                   Ability.EState.NotUsing)
               {
                  var sac = new ArcadeLevelRewardConf.ItemRewardConf();
                  sac.ItemClassName = "AISilverBulletLv1";
                  sac.RandomWeight = 2000;
                  readyConfList.Add(sac);
               }
            }
         }
      }

      var rifleXCmpntItem = DevCtrl.GetAbilityItemByNameString("AIRifleXCmpntLv1");
      // Checks unlock only, not IsEnabled, and needs both gun slots filled with one of them a
      // WIRifleGun; level 4 or later, weight 1000.
      if (rifleXCmpntItem != null && rifleXCmpntItem.HasUnlocked())
      {
         if (LevelNumber >= 4)
         {
            if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item != null &&
                MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item != null)
            {
               if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item
                       .GetType().Name == "WIRifleGun" || 
                   (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item
                       .GetType().Name == "WIRifleGun"))
               {
                  if (MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.RifleXCmpntLv1.State ==
                      Ability.EState.NotUsing)
                  {
                     var sac = new ArcadeLevelRewardConf.ItemRewardConf();
                     sac.ItemClassName = "AIRifleXCmpntLv1";
                     sac.RandomWeight = 1000;
                     readyConfList.Add(sac);
                  }
               }
            }
         }
      }
      
      // From here the same variable is reused for each lookup. Machinegun component: level 4 or
      // later with WIMachineGun equipped; weight 1600.
      abilityItem = DevCtrl.GetAbilityItemByNameString("AIMachinegunCmpntLv1");
      if (abilityItem != null && abilityItem.HasUnlocked() && abilityItem.IsEnabled())
      {
         if (LevelNumber >= 4)
         {
            if ((MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item != null &&
                 MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item
                    .GetType().Name == "WIMachineGun") || 
                (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item != null &&
                 MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item
                    .GetType().Name == "WIMachineGun"))
            {
               if (!MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.MachinegunCmpntLv1
                      .IsUsing())
               {
                  var sac = new ArcadeLevelRewardConf.ItemRewardConf();
                  sac.ItemClassName = "AIMachinegunCmpntLv1";
                  sac.RandomWeight = 1600; 
                  readyConfList.Add(sac);
               }
            }
         }
      }
      
      // Offered with WICrossbow equipped, while the gun offers remove WICrossbow once
      // WITriCrossbow is held.
      abilityItem = DevCtrl.GetAbilityItemByNameString("AITriCrossbowLv1");
      if (abilityItem != null && abilityItem.HasUnlocked() && abilityItem.IsEnabled())
      {
         if (LevelNumber >= 4)
         {
            if ((MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item != null &&
                 MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item
                    .GetType().Name == "WICrossbow") || 
                (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item != null &&
                 MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item
                    .GetType().Name == "WICrossbow"))
            {
               if (!MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.TriCrossbowLv1
                      .IsUsing())
               {
                  var sac = new ArcadeLevelRewardConf.ItemRewardConf();
                  sac.ItemClassName = "AITriCrossbowLv1";
                  sac.RandomWeight = 1600; 
                  readyConfList.Add(sac);
               }
            }
         }
      }
      
      // Lowest threshold here: level 2 or later with WILandMine equipped; weight 2000.
      abilityItem = DevCtrl.GetAbilityItemByNameString("AICrazyMissZLv1");
      if (abilityItem != null && abilityItem.HasUnlocked() && abilityItem.IsEnabled())
      {
         if (LevelNumber >= 2)
         {
            if ((MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item != null &&
                 MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item
                    .GetType().Name == "WILandMine") || 
                (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item != null &&
                 MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item
                    .GetType().Name == "WILandMine"))
            {
               if (!MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.CrazyMissZLv1.IsUsing())
               {
                  var sac = new ArcadeLevelRewardConf.ItemRewardConf();
                  sac.ItemClassName = "AICrazyMissZLv1";
                  sac.RandomWeight = 2000; 
                  readyConfList.Add(sac);
               }
            }
         }
      }
      
      // Tied to a skill slot rather than a gun: level 3 or later with SIFlashLight equipped;
      // weight 1600.
      abilityItem = DevCtrl.GetAbilityItemByNameString("AIFlareShockLv1");
      if (abilityItem != null && abilityItem.HasUnlocked() && abilityItem.IsEnabled())
      {
         if (LevelNumber >= 3)
         {
            if ((MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot0Item != null &&
                 MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot0Item
                    .GetType().Name == "SIFlashLight") || 
                (MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot1Item != null &&
                 MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot1Item
                    .GetType().Name == "SIFlashLight"))
            {
               if (!MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.FlareShockLv1.IsUsing())
               {
                  var sac = new ArcadeLevelRewardConf.ItemRewardConf();
                  sac.ItemClassName = "AIFlareShockLv1";
                  sac.RandomWeight = 1600; 
                  readyConfList.Add(sac);
               }
            }
         }
      }
      
      // Level 3 or later with SIBackLight equipped; weight 1600.
      abilityItem = DevCtrl.GetAbilityItemByNameString("AIBackLightDamageLv1");
      if (abilityItem != null && abilityItem.HasUnlocked() && abilityItem.IsEnabled())
      {
         if (LevelNumber >= 3)
         {
            if ((MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot0Item != null &&
                 MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot0Item
                    .GetType().Name == "SIBackLight") || 
                (MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot1Item != null &&
                 MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot1Item
                    .GetType().Name == "SIBackLight"))
            {
               if (!MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.BackLightDamageLv1.IsUsing())
               {
                  var sac = new ArcadeLevelRewardConf.ItemRewardConf();
                  sac.ItemClassName = "AIBackLightDamageLv1";
                  sac.RandomWeight = 1600; 
                  readyConfList.Add(sac);
               }
            }
         }
      }
      
      // Level 4 or later with SIShadowGun equipped; weight 2000.
      abilityItem = DevCtrl.GetAbilityItemByNameString("AIShadowAutoAimLv1");
      if (abilityItem != null && abilityItem.HasUnlocked() && abilityItem.IsEnabled())
      {
         if (LevelNumber >= 4)
         {
            if ((MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot0Item != null &&
                 MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot0Item
                    .GetType().Name == "SIShadowGun") || 
                (MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot1Item != null &&
                 MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot1Item
                    .GetType().Name == "SIShadowGun"))
            {
               if (!MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.ShadowAutoAimLv1.IsUsing())
               {
                  var sac = new ArcadeLevelRewardConf.ItemRewardConf();
                  sac.ItemClassName = "AIShadowAutoAimLv1";
                  sac.RandomWeight = 2000; 
                  readyConfList.Add(sac);
               }
            }
         }
      }
      

      abilityItem = DevCtrl.GetAbilityItemByNameString("AIGunFireLv1");
      // The lookup result above is not checked here. The gun-fire ability is offered only from
      // level 6 onward, only while both gun slots are filled, and only if neither gun uses the
      // None fire type.
      if (LevelNumber >= 6 && !MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.GunFireLv1.IsUsing())
      {
         // Starts true; any failed check below clears it and none sets it back.
         bool bShouldAdd = true;
         if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0 == null || 
             MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1 == null)
         {
            bShouldAdd = false;
         }

         if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0 != null && 
             MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0.GunFireType ==
             Gun.EGunFireType.None)
         {
            bShouldAdd = false;
         }
         if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1 != null && 
             MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1.GunFireType ==
             Gun.EGunFireType.None)
         {
            bShouldAdd = false;
         }
         
         if (bShouldAdd)
         {
            var sac = new ArcadeLevelRewardConf.ItemRewardConf();
            sac.ItemClassName = "AIGunFireLv1";
            // Added with weight 2000 when every check passed.
            sac.RandomWeight = 2000; 
            readyConfList.Add(sac);
         }
      }
   }

   //获取重新选择一次的费用
   public int GetChooseAgainCost()
   {
      // Cost is 2000, or with ads in use 2000 × 1.6 = 3200 after the int cast.
      var baseCost = 2000;
      if (ADUtil.IsUsingAD())
      {
         baseCost = (int) (baseCost * 1.6f);
      }
      return baseCost;
   }

   public int ChooseAgainLeft = 1;
}
