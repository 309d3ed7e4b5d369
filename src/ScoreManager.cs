using System.Collections.Generic;
using Soomla.Levelup;

/// <summary>
/// The run's scores, their limits and bonuses, a local save to go back to, and the save into the
/// current level's Soomla scores.
/// </summary>
public static class ScoreManager
{
	private static Dictionary<ScoreType, float> _current = new Dictionary<ScoreType, float>();
	private static Dictionary<ScoreType, float> _stored = new Dictionary<ScoreType, float>();
	private static readonly Dictionary<ScoreType, int> _limits = new Dictionary<ScoreType, int>();
	private static readonly HashSet<ScoreType> _bonusTypes = new HashSet<ScoreType>();

	public static void Reset()
	{
		_current.Clear();
		_stored.Clear();
		_limits.Clear();
		_bonusTypes.Clear();
	}

	public static void Add(ScoreType type, float value)
	{
		_current[type] = GetCurrentScoreByType(type) + value;
	}

	/// <summary>
	/// The bonus counts towards the target score and is kept under its own type.
	/// </summary>
	public static void AddBonus(ScoreType target, ScoreType bonusType, float value)
	{
		Add(target, value);
		Add(bonusType, value);
		_bonusTypes.Add(bonusType);
	}

	public static float GetCurrentScoreByType(ScoreType type)
	{
		return Get(_current, type);
	}

	public static float GetStoredScoreByType(ScoreType type)
	{
		return Get(_stored, type);
	}

	public static int GetScoreLimit(ScoreType type)
	{
		int limit;
		return _limits.TryGetValue(type, out limit) ? limit : 0;
	}

	/// <summary>
	/// Caps the score at the limit.
	/// </summary>
	public static void SetLimit(ScoreType type, int limit)
	{
		_limits[type] = limit;
		if (GetCurrentScoreByType(type) > limit)
		{
			_current[type] = limit;
		}
	}

	public static float StoredBonusesTotal
	{
		get
		{
			float total = 0;
			foreach (var type in _bonusTypes)
			{
				total += GetStoredScoreByType(type);
			}
			return total;
		}
	}

	public static void SaveScoreLocal()
	{
		_stored = new Dictionary<ScoreType, float>(_current);
	}

	public static void RestoreScoreLocal()
	{
		_current = new Dictionary<ScoreType, float>(_stored);
	}

	/// <summary>
	/// Each of the level's scores is a percentage: of the collectables' limits, and 100 for a run
	/// with no use of the main power or with no revive.
	/// </summary>
	public static void SaveScoreCloud()
	{
		Level level = GameRoot.Level.GetCurrentLevel();
		LevelInfo info = GameRoot.Level.GetCurrentWorldInfo().GetCurrentLevelInfo();
		level.Scores[info.GetCoinsScoreId()].TempScore = Percent(ScoreType.CommonCollectable);
		level.Scores[info.GetRareItemScoreId()].TempScore = Percent(ScoreType.RareCollectable);
		level.Scores[info.GetPowerupScoreId()].TempScore = GetCurrentScoreByType(ScoreType.PowerUpUse) == 0 ? 100 : 0;
		level.Scores[info.GetReviveScoreId()].TempScore = GetCurrentScoreByType(ScoreType.Revive) == 0 ? 100 : 0;
	}

	private static float Percent(ScoreType type)
	{
		int limit = GetScoreLimit(type);
		return limit > 0 ? GetCurrentScoreByType(type) * 100 / limit : 0;
	}

	private static float Get(Dictionary<ScoreType, float> scores, ScoreType type)
	{
		float value;
		return scores.TryGetValue(type, out value) ? value : 0;
	}
}
