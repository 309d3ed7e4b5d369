using System;
using UnityEngine;

/// <summary>
/// A level of a world, its prefab, and the ids of its Soomla scores.
/// </summary>
[Serializable]
public class LevelInfo
{
	public string id;
	public string name;
	public int index;
	public GameObject levelPrefab;

	public string GetCoinsScoreId()
	{
		return id + "_coins";
	}

	public string GetRareItemScoreId()
	{
		return id + "_rare";
	}

	public string GetPowerupScoreId()
	{
		return id + "_powerup";
	}

	public string GetReviveScoreId()
	{
		return id + "_revive";
	}
}
