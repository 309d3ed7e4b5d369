/*
 * Shows the end-of-level dashboard and waits for the player to move on. Initialize subscribes to
 * the next-level and interact messages, announces level completion and plays the clear theme.
 * Either message leads to OnNextLevel, which unsubscribes and then either restarts on the next
 * level or quits when there is no further level.
 */
using System.Collections.Generic;
using DataTransfer;
using Soomla.Levelup;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DashboardState : LevelState
{
	public DashboardState(GameManager gameManager) : base(gameManager)
	{
		
	}

	public override void Initialize()
	{
		DataRouter.SubscribeTo(DataType.GoToNextLevel, OnNextLevel);
		DataRouter.SubscribeTo(DataType.PlayerInterract, OnInterract);
		DataRouter.SendData(DataType.LevelComplete, true);
		GameRoot.Music.Play(PlaylistType.LevelClearTheme, false);
		_gameManager.ui.ShowDashBoard();
		_state = this;
	}

	private void OnInterract()
	{
		OnNextLevel();
	}

	private void OnNextLevel()
	{
		// Unsubscribing first stops a second message from running the transition again.
		Dispose();
		Level nextLevel = GameRoot.Level.GetNextLevel();
		// GetNextLevel returning the current level is treated as the end of the world, which quits
		// instead of restarting.
		if (nextLevel != GameRoot.Level.GetCurrentLevel())
		{
			AnalyticsManager.SendEvent(DataType.GoToNextLevel.ToString(),
				new Dictionary<string, object>{{DataType.GoToNextLevel.ToString(), true}},
				true);
			GameRoot.Level.SelectLevel(nextLevel.ID);
			_gameManager.Restart();
		}
		else
		{
			AnalyticsManager.SendEvent(DataType.WorldComplete.ToString(),
				new Dictionary<string, object>{{Prefs.WORLD_ID, GameRoot.Level.GetCurrentWorldInfo().name}},
				false);
			
			_gameManager.Quit();
		}
	}

	public override LevelState UpdateState(GameManager input)
	{
		return _state;
	}

	public override void SwitchState()
	{
		base.SwitchState();
	}

	protected override void Dispose()
	{
		DataRouter.UnsubscribeFrom(DataType.GoToNextLevel, OnNextLevel);
		DataRouter.UnsubscribeFrom(DataType.PlayerInterract, OnInterract);
	}
}
