/*
 * Handles a player death in a level. Initialize stops recording on the spawn managers and shows
 * the revive screen if a checkpoint was reached, or the plain game-over screen otherwise. It then
 * waits for a revive or interact message. Both lead to LevelContinue, which either rebuilds the
 * run from the checkpoint and moves to a fresh CampaignRunState, or restarts the whole level.
 */
using DataTransfer;
using GameAnalyticsSDK.Setup;
using Soomla;
using Soomla.Levelup;
using UnityEngine;
using System.Collections.Generic;

public class FailState : LevelState
{
	public FailState(GameManager gameManager) : base(gameManager)
	{
	}

	public override void Initialize()
	{
		int count = _gameManager.spawnManagersCollection.Count();
		for (int j = 0; j < count; j++)
		{
			PrefabItemInfo info = _gameManager.spawnManagersCollection.collection[j];

			SpawnManager manager = _gameManager.spawnManagersCollection.GetItem<GameObject>(info.type).GetComponent<SpawnManager>();
			// Only managers whose GameObject is active are touched, here and in
			// ResetSpawnManagers.
			if (manager.gameObject.activeSelf)
			{
				manager.StopRecording();
			}
		}

		if (_gameManager.checkPointReached)
		{
			_gameManager.ui.ToggleScreen(ToggleUIObjects.GameOverRevive);
		}
		else
		{
			_gameManager.ui.ToggleScreen(ToggleUIObjects.GameOver);
		}

		DataRouter.SubscribeTo(DataType.PlayerRevived, LevelContinue);
		DataRouter.SubscribeTo(DataType.PlayerInterract, OnInterract);
	}

	public override LevelState UpdateState(GameManager input)
	{
		return _state;
	}

	private void OnInterract()
	{
		LevelContinue();
	}

	private void LevelContinue()
	{
		// Unsubscribing first keeps a second revive or interact message from running this again.
		Dispose();
		if (_gameManager.checkPointReached)
		{
			// On the revive path the player goes back to defaultSpawnPosition, and the camera,
			// background, power-ups, spawners, score and timers are reset before a new run starts.
			_gameManager.player.Reset();
			_gameManager.player.gameObject.transform.position = _gameManager.defaultSpawnPosition;
			_gameManager.gameCamera.Calibrate();
			_gameManager.backgroundManager.Dispose();
			_gameManager.backgroundManager.Init();
			_gameManager.powerUpManager.Dispose();
			ResetSpawnManagers();
			ScoreManager.RestoreScoreLocal();
			// Each revive adds one to the Revive score.
			ScoreManager.Add(ScoreType.Revive, 1);
			TimeManager.ResetAllTimers();

			AnalyticsManager.SendEvent(DataType.PlayerRevived.ToString(),
				new Dictionary<string, object>
				{
					{Prefs.LEVEL_ID, GameRoot.Level.GetCurrentLevel().Name},
					{Prefs.DOG_ID, GameRoot.Equipable.GetGoodInfo.name}
				},
			false);
			
			// The resumed run is built with false, whereas PowerSelectState starts its
			// CampaignRunState with true.
			_state = new CampaignRunState(_gameManager, false);
			_state.Initialize();
		}
		else
		{
			AnalyticsManager.SendEvent(DataType.LevelRestart.ToString(), 
				new Dictionary<string, object>
					{
						{Prefs.LEVEL_ID, GameRoot.Level.GetCurrentLevel().Name},
						{Prefs.DOG_ID, GameRoot.Equipable.GetGoodInfo.name}
					}, 
				false);
			
			_gameManager.Restart();
		}
	}

	private void ResetSpawnManagers()
	{
		int count = _gameManager.spawnManagersCollection.Count();
		for (int j = 0; j < count; j++)
		{
			PrefabItemInfo info = _gameManager.spawnManagersCollection.collection[j];
			SpawnManager manager = _gameManager.spawnManagersCollection.GetItem<GameObject>(info.type).GetComponent<SpawnManager>();
			if (manager.gameObject.activeSelf)
			{
				manager.ResetToLastRecord();
			}
		}
	}

	protected override void Dispose()
	{
		DataRouter.UnsubscribeFrom(DataType.PlayerRevived, LevelContinue);
		DataRouter.UnsubscribeFrom(DataType.PlayerInterract, OnInterract);
	}
}
