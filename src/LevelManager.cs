using System.Collections.Generic;
using Soomla.Levelup;
using UnityEngine;

/// <summary>
/// The worlds and their levels, the selected one, and each level's Soomla level with its scores.
/// </summary>
public class LevelManager
{
	private readonly List<WorldInfo> _worlds;
	private readonly Dictionary<LevelInfo, Level> _levels = new Dictionary<LevelInfo, Level>();
	private WorldInfo _currentWorld;

	public LevelManager(List<WorldInfo> worlds)
	{
		_worlds = worlds;
		_currentWorld = worlds[0];
	}

	public WorldInfo GetCurrentWorldInfo()
	{
		return _currentWorld;
	}

	public Level GetCurrentLevel()
	{
		return GetLevel(_currentWorld.GetCurrentLevelInfo());
	}

	/// <summary>
	/// The level after the current one in its world; on the world's last level, the current one.
	/// </summary>
	public Level GetNextLevel()
	{
		var levels = _currentWorld.levels;
		int index = levels.IndexOf(_currentWorld.GetCurrentLevelInfo());
		return GetLevel(levels[Mathf.Clamp(index + 1, 0, levels.Count - 1)]);
	}

	public void SelectLevel(string id)
	{
		foreach (var world in _worlds)
		{
			var info = world.GetLevelInfoById(id);
			if (info != null)
			{
				_currentWorld = world;
				world.currentLevel = info;
			}
		}
	}

	/// <summary>
	/// A world is completed once every one of its levels has been completed.
	/// </summary>
	public void CheckWorldCompletitionById(string id)
	{
		var world = _worlds.Find(w => w.GetId() == id);
		world.completed = world.levels.TrueForAll(info => GetLevel(info).GetTimesCompleted() > 0);
	}

	private Level GetLevel(LevelInfo info)
	{
		Level level;
		if (!_levels.TryGetValue(info, out level))
		{
			level = new Level(info.id, info.name);
			foreach (var scoreId in new[] { info.GetCoinsScoreId(), info.GetRareItemScoreId(), info.GetPowerupScoreId(), info.GetReviveScoreId() })
			{
				level.Scores[scoreId] = new Score(scoreId);
			}
			_levels[info] = level;
		}
		return level;
	}
}
