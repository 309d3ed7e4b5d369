using System;
using System.Collections.Generic;

[Serializable]
public class WorldInfo
{
	public string id;
	public string name;
	public int index;
	public CustomItemType type;
	public List<LevelInfo> levels;
	public LevelInfo currentLevel;
	public bool completed;

	public string GetId()
	{
		return id;
	}

	public LevelInfo GetCurrentLevelInfo()
	{
		return currentLevel ?? levels[0];
	}

	public LevelInfo GetLevelInfoById(string levelId)
	{
		return levels.Find(l => l.id == levelId);
	}
}
