using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One endless level. It fills its waves the arcade way (pick conf Level_N of WaveCategoryList),
/// or a single wave of the kind a fate card set, or a single boss wave when EndlessLevelModeCtrl
/// rolls a boss room, and reports its end to EndlessLevelModeCtrl.
/// </summary>
public class EndlessLevelCtrl : ArcadeLevelCtrl
{
	public override void PrepareLevel()
	{
		EndlessLevelModeCtrl mode = GamePlayCtrl.Instance.EndlessLevelMode;
		string cardWave = GetCardWaveKind(mode.RuntimeExtra);
		if (cardWave != null)
		{
			FillCardWave(cardWave);
		}
		else if (mode.ShouldEnterBossRoom())
		{
			FillEndlessBossWave(mode.NextToGoType);
			mode.SetHasEnteredBossRoom();
		}
		else
		{
			FillWaves();
		}

		// What LevelCtrl.PrepareLevel does; ArcadeLevelCtrl's own override would ask the arcade
		// mode for its boss rooms.
		for (int i = 0; i < Waves.Length; i++)
		{
			if (Waves[i] != null)
			{
				Waves[i].BelongsToLevel = this;
			}
		}
	}

	/// <summary>
	/// Phase 1 bosses are one of Lizard, WolfKing and Millipede; phase 2 is Punk.
	/// </summary>
	public void FillEndlessBossWave(EndlessLevelModeCtrl.ENextToGoType type)
	{
		Waves = new WaveCtrl[1];
		string bossName = "Punk";
		if (type == EndlessLevelModeCtrl.ENextToGoType.BossP1Lv1 || type == EndlessLevelModeCtrl.ENextToGoType.BossP1Lv2)
		{
			string[] names = new string[] { "Lizard", "WolfKing", "Millipede" };
			bossName = names[RandomUtil.RandomIdx(names.Length)];
		}
		Waves[0] = GamePlayCtrl.Instance.WaveCategory.GetBossWaveCtrl(this.transform, bossName);
	}

	/// <summary>
	/// A level past the last pick conf uses the last one, as the reward confs do.
	/// </summary>
	protected override ArcadeLevelPickConf GetLevelPickConf()
	{
		ArcadeLevelPickConf apc = base.GetLevelPickConf();
		for (int l = Level - 1; apc == null && l >= 1; l--)
		{
			apc = GamePlayCtrl.Instance.WaveCategory.GetPickConf(l);
		}
		return apc;
	}

	/// <summary>
	/// Fate cards: this level fills that many fewer or more enemies, at least one.
	/// </summary>
	protected override void AdjustFilledEnemies(List<ComputerEnemyPick> filledEnemies)
	{
		if (filledEnemies.Count == 0)
		{
			return;
		}
		EndlessRuntimeExtra extra = GamePlayCtrl.Instance.EndlessLevelMode.RuntimeExtra;
		int enemyCnt = Math.Max(1, (int)Math.Round(filledEnemies.Count * (1f - extra.NextLevelReduceEnemyRate + extra.NextLevelIncreaseEnemyRate)));
		while (filledEnemies.Count > enemyCnt)
		{
			filledEnemies.RemoveAt(filledEnemies.Count - 1);
		}
		while (filledEnemies.Count < enemyCnt)
		{
			ComputerEnemyPick copied = filledEnemies[RandomUtil.RandomIdx(filledEnemies.Count, false)];
			filledEnemies.Add(new ComputerEnemyPick { RuntimeData = copied.RuntimeData, PickRow = copied.PickRow });
		}
	}

	/// <summary>
	/// The wave kind a fate card set for this level, or null.
	/// </summary>
	public string GetCardWaveKind(EndlessRuntimeExtra extra)
	{
		if (extra.NextWaveJumper) return "Jumper";
		if (extra.NextWaveMothers) return "Mothers";
		if (extra.NextWaveRacing) return "Racing";
		if (extra.NextWaveSmoke) return "Smoke";
		if (extra.NextWaveUnderground) return "Underground";
		if (extra.NextWaveWormDisaster) return "WormDisaster";
		return null;
	}

	public void FillCardWave(string kind)
	{
		Waves = new WaveCtrl[1];
		Waves[0] = GamePlayCtrl.Instance.WaveCategory.GetCardWaveCtrl(this.transform, kind);
	}

	public override void OnLevelFinishDo()
	{
		GamePlayCtrl.Instance.EndlessLevelMode.CurrentLevelFinishDo();
	}
}
