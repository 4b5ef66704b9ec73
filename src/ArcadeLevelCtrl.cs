/*
 * Builds the enemy waves for one arcade level at run time. PrepareLevel picks either a single boss
 * wave (FillBossWave) or FillWaves, and only then calls the base PrepareLevel. For each empty slot
 * in Waves, FillWaves draws a weighted set of enemy types from the level's pick config and sets a
 * duration and difficulty. It then queues enemies until their estimated kill time uses up the
 * active part of the wave, times each one, and hands the list to a spawner cloned from a template.
 * The remaining overrides show level and wave tips, report completion, and on each wave start may
 * restore one HP and choose the battle music.
 */
using UnityEngine;

using System;
using System.Collections.Generic;



public class ArcadeLevelCtrl : LevelCtrl
{
	/// <summary>
	/// Level number used for config lookup, for the duration tables and for the boss and music
	/// checks.
	/// </summary>
	public int Level = 1;

	/// <summary>
	/// When true, FillWaves writes its picks, durations and schedules to the log.
	/// </summary>
	public bool DevDebug = true;

	/// <summary>
	/// Set to the pick conf fetched by the latest non-tutorial FillWaves call, even when that is
	/// null.
	/// </summary>
	public ArcadeLevelPickConf APC;

	/// <summary>
	/// Waves must already be allocated, since its length sets the number of sub-waves; slots that
	/// already hold a wave are left as they are and skipped.
	/// </summary>
	public void FillWaves()
	{
		if( GamePlayCtrl.Instance.ArcadeLevelMode.IsTutorial )
		{
			// In tutorial mode only slot 0 is filled and all random picking below is bypassed.
			WaveCtrl wcc = GamePlayCtrl.Instance.WaveCategory.GetTutorialWaveCtrlClone(Level , 1 , this.transform );
			if( wcc != null )
			{
				Waves[0] = wcc;
			}
			else
			{
				Debug.LogError("bad clone tutorial wave" );
			}
			return;
		}

		ArcadeLevelPickConf apc = GetLevelPickConf();
		APC = apc;

		for( int i = 0 ; i < this.Waves.Length ; i ++ )
		{
			if( Waves[i] != null )
			{
				continue;
			}
	
			// The missing-config check sits inside the loop, so it is only reached when at least
			// one slot is empty.
			if( apc == null )
			{
				Debug.LogError("bad ArcadeLevelPickConf, can not find:" + Level );
				return;
			}


			// Random.Range with ints excludes its max, so the +1 makes PickMaxTypes reachable;
			// with min 2 and max 3 the result is 2 or 3, then clamped to the pool size.
			int actualEnemyTypeCount = UnityEngine.Random.Range( apc.PickMinTypes , apc.PickMaxTypes + 1 );

			if( actualEnemyTypeCount > apc.EnemyPool.Length )
			{
				actualEnemyTypeCount = apc.EnemyPool.Length;
			}

			ArcadeLevelPickConf.EnemyPickRow[] realPicked = new ArcadeLevelPickConf.EnemyPickRow[actualEnemyTypeCount];


			// 根据权重抽取 类型

			int picked = 0;

			// Draws without replacement: each pass rebuilds a compacted candidate list of pool
			// rows not yet chosen and draws one by RandomWeight.
			for( int k = 0 ; k < actualEnemyTypeCount ; k ++ )
			{
				int restAvailableSlotCount = apc.EnemyPool.Length - picked;

				if( restAvailableSlotCount <= 0 )
				{
					break;
				}

				int[] weights = new int[restAvailableSlotCount];
				ArcadeLevelPickConf.EnemyPickRow[] rows = new ArcadeLevelPickConf.EnemyPickRow[restAvailableSlotCount];

				int idx = 0;
				int[] pickedIndex = new int[apc.EnemyPool.Length];
				for( int j = 0 ; j < pickedIndex.Length ; j ++ )
				{
					pickedIndex[j] = -1;
				}

				for( int j = 0 ; j < apc.EnemyPool.Length ; j ++ )
				{
					bool skip = false;
					
					// exclude realPicked
					for( int x = 0 ; x < realPicked.Length ; x ++ )
					{
						if( realPicked[x] == null )
						{
							break;
						}

						if( apc.EnemyPool[j] == realPicked[x] )
						{
							skip = true;
							break;
						}
					}

					// exclude picked index
					for( int x = 0 ; x < pickedIndex.Length ; x ++ )
					{
						if( pickedIndex[x] == j )
						{
							skip = true;
							break;
						}

						// end
						if( pickedIndex[x] == -1 )
						{
							break;
						}
					}

					if( ! skip )
					{
						rows[idx] = apc.EnemyPool[j];
						weights[idx] = apc.EnemyPool[j].RandomWeight;
						pickedIndex[idx] = j;
						idx++;
					}
				}


				// The drawn index points into rows, the compacted candidate list, which maps it
				// back to its pool row.
				int newpicked = RandomUtil.RandomIdxUseWeight(weights);
				realPicked[picked] = rows[newpicked];
				picked ++;
			}


			if( DevDebug )
			{
				string info = "";
				for( int i1 = 0 ; i1 < realPicked.Length ; i1 ++ )
				{
					info += realPicked[i1].EnemyWrap.name + ", ";
				}
				Debug.Log("RealPicked : " + info );
			}


			// datas runs parallel to realPicked: datas[j] is the runtime data found by the wrap
			// GameObject name of realPicked[j].
			EnemyTypeList.EnemyRuntimeData[] datas = new EnemyTypeList.EnemyRuntimeData[actualEnemyTypeCount];


			for( int j = 0 ; j < realPicked.Length ; j ++ )
			{
				EnemyTypeList.EnemyRuntimeData runtimeData = GamePlayCtrl.Instance.EnemyList.GetRuntimeDataByWrapName( realPicked[j].EnemyWrap.gameObject.name );
				if( runtimeData == null )
				{
					Debug.LogError("can not find enemy runtime data:" + realPicked[j].EnemyWrap.gameObject.name );
					break;
				}
				datas[j] = runtimeData;
			}


			// 开始按照权重指代 难度
			
			float waveDuration = (Level * 4.0f + UnityEngine.Random.Range( 18f , 36f ) );

			// Base was Level*4 plus 18 to 36 s, so Level 5 gives 38 to 56. On Easy, Level 3 gives
			// 22+9.6+7 = 38.6, Level 10 gives 40+2*6 = 52, and levels above 13 keep the random
			// base.
			if( GamePlayCtrl.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Easy )
			{
				if( Level <= 7 )
				{
					waveDuration = 22 + Level * 3.2f;

					if( Level == 3 )
					{
						waveDuration += 7;
					}
					else if( Level == 6 )
					{
						waveDuration += 10;
					}
				}
				else if( Level == 8 )
				{
					waveDuration = 55;
				}
				else if( Level >= 9 && Level < 12 )
				{
					waveDuration = 40 + (Level - 8) * 6;
				}
				else if( Level == 12 )
				{
					waveDuration = 40;
				}
				else if( Level == 13 )
				{
					waveDuration = 80;
				}
			}
			else if( GamePlayCtrl.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Hard )
			{
				// Hard uses 18 to 42 s plus Level; the fixed overrides are tested in order, so a
				// huge-wave level equal to 6 gets 45.
				waveDuration = (UnityEngine.Random.Range( 18f , 42f ) + Level * 1 );

				if( Level == 6 )
				{
					waveDuration = 45;
				}
				else if( Level == GamePlayCtrl.Instance.ArcadeLevelMode.HugeHardWave1Level )
				{
					waveDuration = 65;
				}
				else if( Level == GamePlayCtrl.Instance.ArcadeLevelMode.HugeHardWave2Level )
				{
					waveDuration = 75;
				}
				else if( Level == 16 )
				{
					waveDuration = 70;
				}
			}


			int currentDifficulty = apc.Difficulty;

			// 子波次 难度递减

			if( i < Waves.Length - 1 )
			{
				// Every wave except the last is shortened. With 3 waves, wave 0 keeps 40% of its
				// duration and 30% of the difficulty, and wave 1 keeps 70% and 65%. With 2 waves,
				// wave 0 keeps 60% and half the difficulty.
				if( Waves.Length == 3 )
				{
					waveDuration -= (Waves.Length - 1 - i) * 0.3f * waveDuration;
					currentDifficulty = (int)(apc.Difficulty - (Waves.Length - 1 - i) * 0.35f * apc.Difficulty);
				}
				else
				{
					waveDuration -= (Waves.Length - 1 - i) * 0.4f * waveDuration;
					currentDifficulty = (int)(apc.Difficulty - 0.5f * apc.Difficulty );
				}
			}


			// Floors: at least 18 s per wave, which also lifts the negative durations that four or
			// more waves give to wave 0 (1 - 3*0.4), and difficulty at least 1.
			if( waveDuration < 18 )
			{
				waveDuration = 18;
			}
			if( currentDifficulty <= 0 )
			{
				currentDifficulty = 1;
			}

			// Difficulty 50 gives 0.66-0.44*0.5 = 0.44, so a 40 s wave has 17.6 s of idle time. It
			// is computed here, so the milk override below does not change it.
			float freeTimeDuration = GetFreeTimePercentByDifficulty( currentDifficulty ) * waveDuration;
			// This wave's own estimate: the pick conf is shared by every wave and game.
			float guessDPS = apc.GuessDPS;
			
			// 牛奶盒换難度
			if( GamePlayCtrl.Instance.Player.AbilityPacakge.MilkLv1.IsUsing() && GamePlayCtrl.Instance.Player.AbilityPacakge.MilkLv1.HasTokenAward() == false )
			{
				// While the milk ability is in use without a token award, the milk conf replaces
				// difficulty, DPS and duration, and the enemy list becomes only its first pool
				// row.
				ArcadeLevelPickConf milkAlpc = GamePlayCtrl.Instance.WaveCategory.GetMilkPickConf();

				currentDifficulty = milkAlpc.Difficulty;
				guessDPS = milkAlpc.GuessDPS;

				if( GamePlayCtrl.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Easy )
				{
					waveDuration = 50;
				}
				else if( GamePlayCtrl.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Hard )
				{
					waveDuration = 60;
				}

				// 牛奶盒 配怪列表
				realPicked = new ArcadeLevelPickConf.EnemyPickRow[1];

				realPicked[0] = milkAlpc.EnemyPool[0];
				
				datas = new EnemyTypeList.EnemyRuntimeData[1];
				datas[0] = GamePlayCtrl.Instance.EnemyList.GetRuntimeDataByWrapName( realPicked[0].EnemyWrap.gameObject.name );
			}
			

			// 难度 低估
			guessDPS= 0.9f * guessDPS;

			// Play count is reduced by one and floored at zero before the beginner check.
			int playerPlayTimes = GameStatistic.GetStatNumber(GameStatistic.EItem.PlayTimes);
			playerPlayTimes -= 1;
			if( playerPlayTimes < 0 )
			{
				playerPlayTimes = 0;
			}

			// 玩家游戏记录回合13未到达过， 而且开局次数小于 10， 且是简单模式时， 我们给予降低难度
			int record13Arrived = GameStatistic.GetStatNumber( GameStatistic.EItem.NLv13ArriveCnt );
			if( GamePlayCtrl.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Easy
				&& record13Arrived == 0 && playerPlayTimes < 10 )
			{
				// With 0 plays the estimate drops 30%; with 9 plays it drops 3%. guessDPS feeds
				// every GetDeathDuration call below, so it changes how much wave time each enemy
				// fills.
				float percent = (10 - playerPlayTimes) * 0.03f;
				
				guessDPS -= percent * guessDPS;

				Debug.Log("beginner reduce = " + (percent * guessDPS) );
			}
			// 强盗，第4回合后给予降低难度
			if( Level > 4 
				&& GamePlayCtrl.Instance.ArcadeLevelMode.Charactor == ArcadeLevelModeCtrl.ECharactor.Thug )
			{
				// A flat 160 is added after the percentage cuts, so it is not scaled by them.
				guessDPS += 160;
			}

			if( DevDebug )
			{
				Debug.Log("开始计算敌方情况, Level " + Level );
				Debug.Log("Difficulty=" + apc.Difficulty + ", GuessDPS=" + guessDPS );
				string info = "";
				for( int i1 = 0 ; i1 < apc.EnemyPool.Length ; i1 ++ )
				{
					info += apc.EnemyPool[i1].EnemyWrap.name + ", ";
				}
				Debug.Log("ToPick : " + info );
				Debug.Log("PickCount : " + actualEnemyTypeCount );
				Debug.Log("Wave Duration : " + waveDuration + ", currentDifficulty:" + currentDifficulty + ", freeTimeDuration:" + freeTimeDuration );
			}



			for( int j = 0 ; j < realPicked.Length ; j ++ )
			{
				// Random.Range with ints excludes max, hence the +1; the roll is written onto the
				// row object itself and is redone for each wave.
				realPicked[j].SpawnRandomWeightResult = UnityEngine.Random.Range( realPicked[j].SpawnRandomWeightMin , realPicked[j].SpawnRandomWeightMax + 1 );
			}

			// 开始填充怪物

			List<ComputerEnemyPick> filledEnemies = new List<ComputerEnemyPick>();

			float filledDuration = 0;

			// Fills only the active time (duration minus free time). With 40 s and 17.6 s free, at
			// 20 s filled a type dying in 3 s is dropped (40.6 > 40) but one dying in 2 s still
			// fits; the loop ends when no type fits.
			while( filledDuration <= waveDuration - freeTimeDuration )
			{
				// roll 进来的有 死亡时间 超过 剩余滴滴答时长的， 不要了
				List<ComputerEnemyPick> tmpEnemies = new List<ComputerEnemyPick>();
				for( int i1 = 0 ; i1 < realPicked.Length ; i1 ++ )
				{
					if( filledDuration + datas[i1].GetDeathDuration( guessDPS ) + freeTimeDuration > waveDuration )
					{
						Debug.Log("over duation: " + datas[i1].WrapGOName );
						continue;
					}

					ComputerEnemyPick cep = new ComputerEnemyPick();
					cep.RuntimeData = datas[i1];
					cep.PickRow = realPicked[i1];
					
					tmpEnemies.Add( cep );
				}

				if( tmpEnemies.Count == 0 )
				{
					break;
				}
				else
				{
					// 根据权重roll 出来 目标 加到 队列

					int[] weights = new int[tmpEnemies.Count];
					for( int i1 = 0 ; i1 < tmpEnemies.Count ; i1 ++ )
					{
						weights[i1] = tmpEnemies[i1].PickRow.SpawnRandomWeightResult;
					}

					int ri = RandomUtil.RandomIdxUseWeight(weights);

					filledEnemies.Add( tmpEnemies[ri] );
					filledDuration += tmpEnemies[ri].RuntimeData.GetDeathDuration(guessDPS);
				}
			}


			// Hook for subclasses; it runs before the free-time split and start times, so any
			// change to the list is reflected in them.
			AdjustFilledEnemies( filledEnemies );

			if( DevDebug )
			{
				Debug.Log("filledDuration : " + filledDuration + ", filledEnemyCount = " + filledEnemies.Count );
			}


			// Only mode 0 is handled: the free time is split into equal gaps, one before each
			// enemy.
			int mode = 0;

			List<float> timespaceLists = new List<float>();

			if( mode == 0 )
			{
				// 因为realPicked.Length和typeList.Length大小可能不一致， 所以需要重新填充一个等同于 filledEnemies.Count的列表， 用同样的时间大小填充
				for( int i1 = 0 ; i1 < filledEnemies.Count ; i1 ++ )
				{
					timespaceLists.Add( freeTimeDuration / filledEnemies.Count );
				}

				if( DevDebug )
				{
					Debug.Log("free time space : " + (freeTimeDuration / filledEnemies.Count) );
				}
			}



			// 开始累加 计算 出场 行动时间
			float acct = 0;
			// Each start time is the gaps plus the death durations of all earlier enemies; with
			// gaps of 2 s and deaths of 5 s and 4 s, the starts are 2 and 9.
			for( int i1 = 0 ; i1 < filledEnemies.Count ; i1 ++ )
			{
				filledEnemies[i1].TimeStartAt = acct + timespaceLists[i1];
				acct += timespaceLists[i1] + filledEnemies[i1].RuntimeData.GetDeathDuration( guessDPS );
			}


			// 1.6 修正 放怪点， 上一个怪的出场时间 之前（从上一个怪的动画开始计算，否则怪会感觉突兀）
			// 两种方式 实现： 1. 直接指向上一个怪动画结束后的时间点 2. 将上一个怪时间 和 当前怪的预定时间间隔缩小。。。 -_-!
			for( int i1 = 0 ; i1 < filledEnemies.Count ; i1 ++ )
			{
				// Although named last, this reads the current enemy's no-act duration for the
				// estimated DPS.
				float lastNoActDuration = filledEnemies[i1].RuntimeData.GetNoActDuration( guessDPS );
				if( i1 == 0 )
				{
					// The first enemy's box start moves back by its no-act time, floored at 0.
					if( lastNoActDuration > filledEnemies[i1].TimeStartAt )
					{
						filledEnemies[i1].BoxStartAt = 0;
					}
					else
					{
						filledEnemies[i1].BoxStartAt = filledEnemies[i1].TimeStartAt - lastNoActDuration;
					}
				}
				else
				{
					// 策划 要求 尽量靠近上一个怪 停止行动的时间点
					// 如果当前怪 的出场点 接近 总时间末端 导致 fits 难度值时， 需要额外调整
					
					// 预定时间须知点 会被 下方 UnityEngine.Random.Range 改变

					float min = 0;
					float max = filledEnemies[i1].TimeStartAt;

					if( lastNoActDuration > filledEnemies[i1].TimeStartAt )
					{
						min = 0;
					}
					else
					{
						min = filledEnemies[i1].TimeStartAt - lastNoActDuration;
					}

					// If reaching the player would end after the wave, max becomes waveDuration
					// minus TouchPlayerDuration; with a 40 s wave, touch 8 and start 35, max is
					// 32.
					if( filledEnemies[i1].TimeStartAt + filledEnemies[i1].RuntimeData.TouchPlayerDuration > waveDuration )
					{
						max = filledEnemies[i1].TimeStartAt
							- (filledEnemies[i1].TimeStartAt + filledEnemies[i1].RuntimeData.TouchPlayerDuration - waveDuration);
					}

					// 避免负数，或者应该不会出现的负数
					if (max < min) {
						// Keeps the float range ordered when the end clamp pulls max below min.
						max = min + 0.1f;
					}

					filledEnemies[i1].BoxStartAt = UnityEngine.Random.Range( min , max );
				}
			}
			

			if( DevDebug )
			{
				string info = "";
				for( int i1 = 0 ; i1 < filledEnemies.Count ; i1 ++ )
				{
					info += filledEnemies[i1].RuntimeData.WrapGOName + "(" + filledEnemies[i1].BoxStartAt + ", " + filledEnemies[i1].TimeStartAt + "), ";
				}
				Debug.Log("enemies:  " + info );
			}


			// Only the first step's spawner receives the list; Waves[i] is left empty if no clone
			// comes back.
			WaveCtrl wcc = GamePlayCtrl.Instance.WaveCategory.GetComputerWaveCtrlFromTemplate( this.transform );
			if( wcc != null )
			{
				wcc.Steps[0].Spawner.GetComponent<EnemySpawnerComputerStyle01>().InitSetFromLevelCtrl(filledEnemies);
				Waves[i] = wcc;
			}
		}
	}

	/// <summary>
	/// The pick conf Level_N of WaveCategoryList.
	/// </summary>
	protected virtual ArcadeLevelPickConf GetLevelPickConf()
	{
		return GamePlayCtrl.Instance.WaveCategory.GetPickConf( Level );
	}

	/// <summary>
	/// Called once a wave's enemies are filled, before their times are set; the arcade keeps them.
	/// </summary>
	protected virtual void AdjustFilledEnemies( List<ComputerEnemyPick> filledEnemies )
	{
	}

	public class ComputerEnemyPick
	{
		public EnemyTypeList.EnemyRuntimeData RuntimeData;
		public ArcadeLevelPickConf.EnemyPickRow PickRow;

		public float FreeTimeDuration;

		public float TimeStartAt;
		public float BoxStartAt;
	}


	public enum ESubWaveEffectType
	{
		Linar ,
		TheSame ,
	}

	public enum EWaveFillType
	{
		Manual ,
		Computer ,
	}

	/// <summary>
	/// Linear from 0.66 at difficulty 0 down to 0.22 at 100. Difficulty 1 returns 0.66 exactly
	/// instead of 0.6556, values above 100 go below 0.22 (150 gives 0.0), and the 100.0f avoids
	/// integer division.
	/// </summary>
	public float GetFreeTimePercentByDifficulty( int difficulty )
	{
		float lowest = 0.220f;
		float highest = 0.660f;

		if (difficulty == 100) {
			return lowest;
		}
		else if (difficulty == 1) {
			return highest;
		}

		return highest - (highest - lowest) * (difficulty / 100.0f);
	}

	public void FillBossWave()
	{
		// Replaces Waves with a one-slot array, so any earlier waves are discarded.
		Waves = new WaveCtrl[1];

		string prefabName = "";

		if( Level == GamePlayCtrl.Instance.ArcadeLevelMode.Boss1Level
			|| Level == GamePlayCtrl.Instance.ArcadeLevelMode.BossHard1Level )
		{
			// A free gun slot always means Lizard; the weapon tests below need both slots filled.
			if (GamePlayCtrl.Instance.Player.GunPackage.GetFreeSlotIdx() >= 0) {
				prefabName = "Lizard";
			}
			else {
				// 所有的Boss出现条件 参阅 Doc
				// 简写 Shotgun==Shotgun,sniper,tricrossbow;MajorWeapon=bazuka,bomb,flamegun,laserrifle,lasermachinegun
				bool minorWpHeavy = false;// 轻武器 notShotgun && notMajorWeapon
				bool minorWpLight = false;// 轻武器 Shotgun
				bool majorWpType = false;// 大型武器
				bool hasBazukaGun = false;// 大型武器中的霸主

				string[] minorHeavyTypeNames = new string[]{ "WIAssaultRifleGun" , "WIMachineGun" , "WISuperHeavyMachinegun" ,"WICrossbow" };
				string[] minorLightTypeNames = new string[]{ "WIShotGun" , "WISniperGun" , "WITriCrossbow" };
				string[] majorTypeName = new string[]{ "WIBazukaGun" , "WILandMine" , "WIFlameGun" , "WILaserGun" , "WILaserMachineGun" };


				// Weapons are grouped by the runtime class name of the item in each slot.
				if( GamePlayCtrl.Instance.Player.GunPackage.Slot0Item.GetType().Name == "WIBazukaGun"
				    || GamePlayCtrl.Instance.Player.GunPackage.Slot1Item.GetType().Name == "WIBazukaGun" )
				{
					hasBazukaGun = true;
				}
			

				for( int j = 0 ; j < minorHeavyTypeNames.Length ; j ++ )
				{
					if( GamePlayCtrl.Instance.Player.GunPackage.Slot0Item.GetType().Name == minorHeavyTypeNames[j] )
					{
						minorWpHeavy = true;
						break;
					}
					if( GamePlayCtrl.Instance.Player.GunPackage.Slot1Item.GetType().Name == minorHeavyTypeNames[j] )
					{
						minorWpHeavy = true;
						break;
					}
				}

				for( int j = 0 ; j < minorLightTypeNames.Length ; j ++ )
				{
					if( GamePlayCtrl.Instance.Player.GunPackage.Slot0Item.GetType().Name == minorLightTypeNames[j] )
					{
						minorWpLight = true;
						break;
					}
					if( GamePlayCtrl.Instance.Player.GunPackage.Slot1Item.GetType().Name == minorLightTypeNames[j] )
					{
						minorWpLight = true;
						break;
					}
				}

				for( int j = 0 ; j < majorTypeName.Length ; j ++ )
				{
					if( GamePlayCtrl.Instance.Player.GunPackage.Slot0Item.GetType().Name == majorTypeName[j] )
					{
						majorWpType = true;
						break;
					}
					if( GamePlayCtrl.Instance.Player.GunPackage.Slot1Item.GetType().Name == majorTypeName[j] )
					{
						majorWpType = true;
						break;
					}
				}

				// Tested in order: only heavy gives Lizard, only light WolfKing, only major
				// Millipede. Heavy plus light, with or without major, is Lizard or WolfKing. Heavy
				// plus major is Millipede. With none of the groups, Lizard.
				if( minorWpHeavy && ! minorWpLight && ! majorWpType )
				{
					prefabName = "Lizard";
				}
				else if( ! minorWpHeavy && minorWpLight && ! majorWpType )
				{
					prefabName = "WolfKing";
				}
				else if( ! minorWpHeavy && ! minorWpLight && majorWpType )
				{
					prefabName = "Millipede";
				}
				else if( minorWpHeavy && minorWpLight )
				{
					prefabName = "Lizard";
					// WolfKing replaces Lizard whenever RandomIdx(1, true) returns 0.
					if( RandomUtil.RandomIdx(1 , true) == 0 )
					{
						prefabName = "WolfKing";
					}
				}
				else if( minorWpHeavy && majorWpType )
				{
					prefabName = "Millipede";
				}
				else if( minorWpLight && majorWpType )
				{
					if( hasBazukaGun )
					{
						prefabName = "Millipede";
					}
					else
					{
						prefabName = "Millipede";
						// Without a bazooka, a roll below 66 out of RandomIdx(100, false) swaps
						// Millipede for WolfKing.
						if( RandomUtil.RandomIdx(100, false) < 66 )
						{
							prefabName = "WolfKing";
						}
					}
				}
				else
				{
					prefabName = "Lizard";
				}
			}
		}
		else if( Level == GamePlayCtrl.Instance.ArcadeLevelMode.Boss2Level
		        || Level == GamePlayCtrl.Instance.ArcadeLevelMode.BossHard2Level )
		{
			prefabName = "Punk";
		}
		else if( Level == GamePlayCtrl.Instance.ArcadeLevelMode.BossHard3Level )
		{
			prefabName = "Chaos";
		}


		// A level matching no boss level reaches here with an empty prefab name.
		WaveCtrl w = GamePlayCtrl.Instance.WaveCategory.GetBossWaveCtrl( this.transform , prefabName );

		if( w != null )
		{
			Waves[0] = w;
		}
	}


	public override void PrepareLevel ()
	{
		// The boss check comes first, and SetHasEnteredBossRoom follows the boss fill.
		// base.PrepareLevel runs only after Waves has been filled.
		if( GamePlayCtrl.Instance.ArcadeLevelMode.ShouldEnterBossRoom() )
		{
			this.FillBossWave();
			GamePlayCtrl.Instance.ArcadeLevelMode.SetHasEnteredBossRoom();
		}
		else
		{
			this.FillWaves();
		}
		base.PrepareLevel ();
	}

	public override void DispOnStartLevel ()
	{
		UICanvas.Instance.TipLevelStart.ShowLevel( Level );
	}

	public override void DispNextWave ()
	{
		base.DispNextWave ();
		UICanvas.Instance.TipLevelStart.ShowLevel( Level );
		// The wave number is 1-based and shown only for levels with more than one wave.
		if( Waves.Length > 1 )
		{
			UICanvas.Instance.TipWaveStart.ShowWave( CurrentIdx + 1 );
		}
	}

	public override void OnLevelFinishDo ()
	{
		GamePlayCtrl.Instance.ArcadeLevelMode.CurrentLevelFinishDo();
	}


	public override void RunNextWaveOther()
	{
		// 波次开始 概率恢复
		if( GamePlayCtrl.Instance.ArcadeLevelMode.WaveStartRestoreHPRate > 0 )
		{
			if( GamePlayCtrl.Instance.Player.CurrentHP < GamePlayCtrl.Instance.Player.MaxHP )
			{
				// Heals one HP when a roll below 100 beats WaveStartRestoreHPRate, so a rate of 25
				// reads as a 25-in-100 chance; nothing is rolled at full HP.
				if (RandomUtil.RandomIdx(100, false) < GamePlayCtrl.Instance.ArcadeLevelMode.WaveStartRestoreHPRate)
				{
					GamePlayCtrl.Instance.Player.RestoreHP(1);
					GamePlayCtrl.Instance.Player.AbilityPacakge.WaveRestoreLv1.PlayHeartEffect();
				}
			}
		}

		// HugeWave music plays only on a huge-wave level that has more than one wave; otherwise
		// BattleNormal. No track is chosen for difficulties other than Easy and Hard.
		if( GamePlayCtrl.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Easy )
		{
			if( Level == GamePlayCtrl.Instance.ArcadeLevelMode.HugeWave1Level )
			{
				if( Waves.Length > 1 )
				{
					GameBGMCtrl.Instance.PlayBGMByName("HugeWave" , true );
				}
				else
				{
					GameBGMCtrl.Instance.PlayBGMByName("BattleNormal" , true );
				}
			}
			else
			{
				GameBGMCtrl.Instance.PlayBGMByName("BattleNormal" , true );
			}
		}
		else if( GamePlayCtrl.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Hard )
		{
			if( Level == GamePlayCtrl.Instance.ArcadeLevelMode.HugeHardWave1Level
				|| Level == GamePlayCtrl.Instance.ArcadeLevelMode.HugeHardWave2Level )
			{
				if( Waves.Length > 1 )
				{
					GameBGMCtrl.Instance.PlayBGMByName("HugeWave" , true );
				}
				else
				{
					GameBGMCtrl.Instance.PlayBGMByName("BattleNormal" , true );
				}
			}
			else
			{
				GameBGMCtrl.Instance.PlayBGMByName("BattleNormal" , true );
			}
		}
	}
}
