using DataTransfer;
using UnityEngine;

/// <summary>
/// The ordinary run of a level: on death it hands on to FailState, at the level's end to the
/// state that the player's traits name.
/// </summary>
public class CampaignRunState : RunningState, IDataObserver
{
	private Player _player;

	/// <summary>
	/// A new run, from power selection, sends LevelStart; a run that goes on after a revive does
	/// not.
	/// </summary>
	public CampaignRunState(GameManager gameManager, bool isNewRun) : base(gameManager)
	{
		_player = gameManager.player;
		_gameManager.ui.ToggleScreen(ToggleUIObjects.Game);
		_cameraBehaviour.SetTarget = _player.transform;
		_player.DeathEvent += OnPlayerDead;
		DataRouter.SubscribeTo(DataType.PlayerInterract, OnFirstInterract);
		DataRouter.SubscribeTo(DataType.ReachLevelEnd, OnComplete);
		DataRouter.SubscribeTo(DataType.SavePosition, SaveProgress);
		if (isNewRun)
		{
			DataRouter.SendData(DataType.LevelStart, true);
		}
	}

	private void OnFirstInterract()
	{
		DataRouter.UnsubscribeFrom(DataType.PlayerInterract, OnFirstInterract);
		_player.StartRun();
		GameRoot.Hint.Hide();
	}

	private void OnPlayerDead()
	{
		Dispose();
		_state = new FailState(_gameManager);
		_state.Initialize();
	}

	private void OnComplete()
	{
		Dispose();
		if (HasTrait(Config.HUSTLER_TRAIT))
		{
			_state = new HustlerState(_gameManager);
		}
		else if (HasTrait(Config.EXPERIENCED_EXPLORER_TRAIT))
		{
			_state = new ExpiriencedExplorerState(_gameManager);
		}
		else
		{
			_state = new SaveScoreState(_gameManager);
		}
		_state.Initialize();
	}

	private bool HasTrait(string trait)
	{
		return _player.trait == trait || _player.secondaryTrait == trait;
	}

	/// <summary>
	/// A checkpoint: the spawn position moves to it, the active spawners record from here and the
	/// scores are saved locally, to be restored on a revive.
	/// </summary>
	private void SaveProgress()
	{
		GameRoot.Music.Play(PlaylistType.CheckpointReached, false);
		_gameManager.defaultSpawnPosition = DataRouter.GetData<Vector3>(DataType.SavePosition);
		for (int j = 0; j < _gameManager.spawnManagersCollection.Count(); j++)
		{
			var info = _gameManager.spawnManagersCollection.collection[j];
			var manager = _gameManager.spawnManagersCollection.GetItem<GameObject>(info.type).GetComponent<SpawnManager>();
			if (manager.gameObject.activeSelf)
			{
				manager.StartRecording();
			}
		}
		ScoreManager.SaveScoreLocal();
		_gameManager.checkPointReached = true;
	}

	public override void Initialize()
	{
	}

	public override LevelState UpdateState(GameManager input)
	{
		return _state;
	}

	protected override void Dispose()
	{
		base.Dispose();
		_player.DeathEvent -= OnPlayerDead;
		DataRouter.UnsubscribeFrom(DataType.PlayerInterract, OnFirstInterract);
		DataRouter.UnsubscribeFrom(DataType.ReachLevelEnd, OnComplete);
		DataRouter.UnsubscribeFrom(DataType.SavePosition, SaveProgress);
	}
}
