/*
 * Builds level data on demand: random win rewards and fixed loss rewards scaled by the player's
 * complexity multiplier, plus a target score rising 25 per level.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelsGenerator
{
	private static LevelsGenerator instance = null;
	private readonly float[] multipliers = { 1.03f, 1.05f, 1.07f, 1.1f, 0.9f, 1f };

	public static LevelsGenerator Instance
	{
		get
		{
			if (instance == null)
				instance = new LevelsGenerator();
			return instance;
		}
	}

	public LevelData GetCurrentLevelData() => GetLevelData(MyPlayerPrefs.GetCurrentLevelId());

	public LevelData GetLevelData(int levelNumber)
	{
		float complexityMult = PlayerExpController.Instance.CurrentLevelComplexityMult;
		// Integer Random.Range excludes its upper bound, so exp is 10–14 and coins 10–19 before
		// scaling.
		List<Reward> wonRewards = new List<Reward>{new ExpReward().Init(Mathf.RoundToInt(Random.Range(10, 15) * complexityMult)), new CoinsReward().Init(Mathf.RoundToInt(Random.Range(10, 20) * complexityMult))};

		List<Reward> lostRewards = new List<Reward>{new ExpReward().Init(Mathf.RoundToInt(5 * complexityMult)),
			new CoinsReward().Init(Mathf.RoundToInt(3 * complexityMult)) };

		float targetMult = 1f;
		if (levelNumber > 10)
		{
			int localLevelNumber = levelNumber - 11;
			// Level 11 maps to index 0 (1.03); level 17 wraps back to 1.03.
			targetMult = multipliers[localLevelNumber % multipliers.Length];
		}

		// Level 12: 100 + 25 * 11 = 375, times 1.05 rounds to 394.
		float baseTarget = 100 + 25 * (levelNumber - 1);
		return new LevelData(Mathf.Round(baseTarget * targetMult), wonRewards, lostRewards, levelNumber, targetMult);
	}
}
