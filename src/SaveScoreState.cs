/*
 * Finalizes a finished level. Initialize pauses time, records coins and main-power uses, caps the
 * collectable scores and saves locally and to the cloud. It also spends the equipped good, ends
 * the level, sends analytics and saves storage. It then sets _state to the dashboard, or to
 * TrophyState if an achievement update arrived, and UpdateState initializes that successor before
 * returning it.
 */
using System.Collections.Generic;
using DataStore;
using DataTransfer;
using GameAnalyticsSDK.Setup;
using Soomla.Levelup;
using UnityEngine;

public class SaveScoreState : LevelState, IDataSender
{
	private LevelState _nextState;

	public SaveScoreState(GameManager gameManager) : base(gameManager)
	{
	}

	public override void Initialize()
	{
		_nextState = new DashboardState(_gameManager);
		OnPause(true);
		// An achievement update, during or after Initialize, makes TrophyState the successor
		// instead of DashboardState.
		DataRouter.SubscribeTo(DataType.AchievementUpdated, OnAchievementUpdated);
		
		ScoreManager.Add(ScoreType.CommonCollectable, GetCollectedCoins);
		ScoreManager.Add(ScoreType.PowerUpUse, _gameManager.powerUpManager.SlotUsesCount(SlotType.Main));

		int totalCoins =
			_gameManager.spawnManagersCollection.GetItem<GameObject>(CustomItemType.Coin).GetComponent<CoinManager>()
				.TotalCoins;
		// Common collectables are capped at the level's coin total and rare ones at 1.
		ScoreManager.SetLimit(ScoreType.CommonCollectable, totalCoins);
		ScoreManager.SetLimit(ScoreType.RareCollectable, 1);


		ScoreManager.SaveScoreLocal();
		ScoreManager.SaveScoreCloud();

		string equipGoodID = GameRoot.Grow.Instance.GetTemporaryEquippedGoodID();
		_gameManager.powerUpManager.TrySpendGood(equipGoodID);
		GameRoot.Grow.Instance.ResetTemporaryEquipGoodID();
		
		GameRoot.Level.GetCurrentLevel().End(true);
		GameRoot.Level.CheckWorldCompletitionById(GameRoot.Level.GetCurrentWorldInfo().GetId());
		
		// Two LevelComplete events go out: one with a single flag and true as the third argument,
		// and one with the level, equipped good name and coin score.
		AnalyticsManager.SendEvent(DataType.LevelComplete.ToString(),
			new Dictionary
				<string, object> {{DataType.LevelComplete.ToString(), true}},
			true);
		
		AnalyticsManager.SendEvent(DataType.LevelComplete.ToString(),
			new Dictionary
				<string, object>
				{
					{Prefs.LEVEL_ID, GameRoot.Level.GetCurrentLevel().Name},
					{Prefs.DOG_ID, GameRoot.Equipable.GetGoodInfo.name},
					{Prefs.SCORE_COINS_PREFIX, ScoreManager.GetCurrentScoreByType(ScoreType.CommonCollectable)}
				},
				false);
		
		GameRoot.Storage.StoreData<TotalUsedCharactersData,string>(GameRoot.Grow.avatarManager.GetGoodId);
		
		GameRoot.Storage.SaveAll();

		_state = _nextState;
	}
	
	private int GetCollectedCoins
	{
		get
		{
			return _gameManager.spawnManagersCollection.GetItem<GameObject>(CustomItemType.Coin).GetComponent<CoinManager>().CollectedCoins();
		}
	}

	private void OnAchievementUpdated()
	{
		_state = _nextState = new TrophyState(_gameManager);
	}

	private void OnPause(bool value)
	{
		StopTime(value);
	}

	public override LevelState UpdateState(GameManager input)
	{
		// Until Initialize has finished, _state is still this, so no successor is initialized
		// early.
		if (_state != this)
		{
			_state.Initialize(); //We call Initialize on second update to let _state switch
		}
		return _state;
	}

	public override void SwitchState()
	{
		base.SwitchState();
	}

	protected override void Dispose()
	{
		DataRouter.UnsubscribeFrom(DataType.AchievementUpdated, OnAchievementUpdated);
	}
}
