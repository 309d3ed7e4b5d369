/*
 * Runs the card minigame after a level. It resets the player, shows the minigame screen, loads the
 * minigame scene additively and then waits. A winning result adds a bonus, and a skip unloads the
 * scene and moves on to SaveScoreState.
 */
using DataTransfer;
using Soomla.Levelup;
using UnityEngine.SceneManagement;
using UnityEngine;

public class HustlerState : LevelState
{
	private Scene _mingameScene;

	public HustlerState(GameManager gameManager) : base(gameManager)
	{
	}

	public override void Initialize()
	{
		_gameManager.player.Reset();
		_gameManager.ui.ToggleScreen(ToggleUIObjects.CardMinigameScreen);
		SceneManager.LoadScene(Prefs.MINI_GAME_LEVEL, LoadSceneMode.Additive);
				
		int sceneCount = SceneManager.sceneCount;
		// Finds the minigame scene by build index and keeps its handle, so Dispose can unload it
		// by name.
		for (int i=0; i<sceneCount; i++)
		{
			if (SceneManager.GetSceneAt(i).buildIndex == Prefs.MINI_GAME_LEVEL)
			{
				_mingameScene = SceneManager.GetSceneAt(i);
			}
		}
		DataRouter.SubscribeTo(DataType.cardMinigameResult, OnGetResult);
		DataRouter.SubscribeTo(DataType.cardMinigameSkip, OnSkip);
	}

	private void OnGetResult()
	{
		// A false result adds nothing, and the state stays current until a skip message arrives.
		if (DataRouter.GetData<bool>(DataType.cardMinigameResult))
		{
			ScoreManager.AddBonus(ScoreType.CommonCollectable, ScoreType.HustlerBonus, 10f);
		}
	}
		
	private void OnSkip()
	{
		Dispose();
		_state = new SaveScoreState(_gameManager);
		_state.Initialize();
	}

	private void OnEnd()
	{
		OnSkip();
	}

	public override LevelState UpdateState(GameManager input)
	{
		return _state;
	}

	protected override void Dispose()
	{
		DataRouter.UnsubscribeFrom(DataType.cardMinigameResult, OnGetResult);
		DataRouter.UnsubscribeFrom(DataType.cardMinigameSkip, OnSkip);
		SceneManager.UnloadScene(_mingameScene.name);
	}
}
