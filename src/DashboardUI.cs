/*
 * Lights a level's achievement icons and fills optional coin and bonus labels from stored scores,
 * using the current level and its world info.
 */
using UnityEngine;
using Soomla.Levelup;

public class DashboardUI : MonoBehaviour 
{
	
	public GameObject coins;
	public GameObject rare;
	public GameObject powerup;
	public GameObject revive;
	public GameObject bonusGroup;

	//opt
	public UILabel coinsCollected;
	public UILabel coinsLimit;
	public UILabel bonusCounter;

	void Start()
	{
	}

	void Update()
	{
		
	}
	//show icons
	public void Init()
	{
		ShowAchiveIcons();
	}


	public void ShowAchiveIcons()
	{
		Level level = GameRoot.Level.GetCurrentLevel();
		WorldInfo worldInfo = GameRoot.Level.GetCurrentWorldInfo();
		// The level's ID selects its LevelInfo, which supplies the score IDs checked by each icon.
		LevelInfo levelInfo = worldInfo.GetLevelInfoById(level.ID);
		SetIcon(level, levelInfo.GetCoinsScoreId(), coins);
		SetIcon(level, levelInfo.GetRareItemScoreId(), rare);
		SetIcon(level, levelInfo.GetPowerupScoreId(), powerup);
		SetIcon(level, levelInfo.GetReviveScoreId(), revive);

		// Unassigned optional labels are skipped.
		if (coinsCollected)
		{
			coinsCollected.text = ScoreManager.GetStoredScoreByType(ScoreType.CommonCollectable).ToString();
		}
		if (coinsLimit)
		{
			coinsLimit.text = ScoreManager.GetScoreLimit(ScoreType.CommonCollectable).ToString();
		}
		// With a zero total, bonusGroup keeps whatever active state it already had.
		if (ScoreManager.StoredBonusesTotal > 0)
		{
			bonusGroup.SetActive(true);
			if (bonusCounter)
			{
				bonusCounter.text = "+ " + ScoreManager.StoredBonusesTotal.ToString();
			}
		}
	}

	/// <summary>
	/// Shows the icon only when the level has this score and its Record is exactly 100; a missing
	/// score or a Record of 99 hides it.
	/// </summary>
	void SetIcon(Level level, string scoreId, GameObject icon)
	{
		Score score;
		if (level.Scores.TryGetValue(scoreId, out score)) 
		{
			if (score.Record == 100) {
				icon.SetActive (true);
			} else {
				icon.SetActive (false);
			}
		}
		else
		{
			icon.SetActive (false);
		}
	}

}
