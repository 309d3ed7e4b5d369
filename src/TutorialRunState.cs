/*
 * Drives a tutorial run. The constructor starts the tutorial for the current world and level,
 * equips the traits, aims the camera at the player and subscribes to messages, and the first
 * interact starts running. Objective messages pause time and load a tutorial scene additively
 * until a continue message unloads it and resumes. Checkpoint messages record spawner state,
 * reaching the end shows the dashboard, and death tears the state down and switches to
 * PrebuildState.
 */
using System;
using DataTransfer;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TutorialRunState : RunningState, IDataObserver
{
	private Player _player;
	private Tutorialmanager _tutorialManager;
	private Scene _tutorialScene;

	public TutorialRunState(GameManager gameManager, Player player) : base(gameManager)
	{
		_player = player;
		_tutorialManager = gameManager.tutorialManager;
		_tutorialManager.StartTutorial(GameRoot.Level.GetCurrentWorldInfo().index,
		GameRoot.Level.GetCurrentWorldInfo().GetCurrentLevelInfo().index);
		_gameManager.powerUpManager.TutorialInit();
 		_gameManager.powerUpManager.SelectPower(_player.trait, SlotType.Trait);
		_gameManager.powerUpManager.SelectPower(_player.secondaryTrait, SlotType.TraitSecondary);
		_cameraBehaviour.SetTarget = player.transform;

		// With a preselected power, the player listens for power-ups from the start, and
		// ShowTutorial equips each objective's power for free.
		if (_tutorialManager.GetTutorial().preSelectedPower)
		{
			_player.StartListenPowerUps();
		}
		_player.DeathEvent += OnPlayerDead;
		DataRouter.SubscribeTo(DataType.PlayerInterract, OnFirstInterract);
		DataRouter.SubscribeTo(DataType.TutorialContinue, OnTutorialContinue);
		DataRouter.SubscribeTo(DataType.TutorialObjective, ShowTutorial);
		DataRouter.SubscribeTo(DataType.ReachLevelEnd, OnComplete);
		DataRouter.SubscribeTo(DataType.SavePosition, SaveProgress);
		DataRouter.SendData(DataType.LevelStart, true);
		// The start checkpoint is enabled only if an objective is already current at construction.
		if (_tutorialManager.GetCurrentObjective() != null)
		{
			_tutorialManager.GetCurrentObjective().startCheckpoint.GetComponent<CheckpointBehaviour>().Enable();
		}
	}

	private void OnFirstInterract()
	{
		// Unsubscribing itself means only the first interact starts the run.
		DataRouter.UnsubscribeFrom(DataType.PlayerInterract, OnFirstInterract);
		_player.StartRun();
		GameRoot.Hint.Hide();
	}

	private void ShowTutorial()
	{
		StopTime(true);
		_gameManager.ui.ToggleScreen(ToggleUIObjects.Empty);
		string objectivType = DataRouter.GetData<string>(DataType.TutorialObjective);
		_tutorialManager.StartObjective(objectivType);

		LoadTutorialScene();
		
		// spawnPoint moves to the objective's start checkpoint only when one is set.
		if (_tutorialManager.GetCurrentObjective().startCheckpoint != null)
		{
			_gameManager.spawnPoint = _tutorialManager.GetCurrentObjective().startCheckpoint.transform;
		}

		if (_tutorialManager.GetTutorial().preSelectedPower)
		{
			_gameManager.powerUpManager.SelectFreePower(_tutorialManager.GetCurrentObjective().powerType, SlotType.Main);
		}

	}

	private void LoadTutorialScene()
	{
		SceneManager.LoadScene(Prefs.TUTORIAL_SCENE, LoadSceneMode.Additive);
		
		int sceneCount = SceneManager.sceneCount;
		// The tutorial scene is found by build index, so OnTutorialContinue can unload it by name.
		for (int i=0; i<sceneCount; i++)
		{
			if (SceneManager.GetSceneAt(i).buildIndex == Prefs.TUTORIAL_SCENE)
			{
				_tutorialScene = SceneManager.GetSceneAt(i);
			}
		}
	}

	private void OnTutorialContinue()
	{
		SceneManager.UnloadScene(_tutorialScene.name);
		StopTime(false);
		_gameManager.ui.ToggleScreen(ToggleUIObjects.Game);
	}

	private void InitBackGround()
	{
		_gameManager.backgroundManager.gameObject.SetActive(true);
		_gameManager.backgroundManager.Init();
	}

	private void OnPlayerDead()
	{
		Dispose();
		GameRoot.Level.GetCurrentLevel().End(false);
		UnityEngine.Object.Destroy(_player.gameObject);
		// The new PrebuildState is not initialized here; it is only handed out through
		// UpdateState.
		_state = new PrebuildState(_gameManager);
	}

	private void OnComplete()
	{
		GameRoot.Level.GetCurrentLevel().End(true);
		// Time stays paused while the dashboard is shown.
		StopTime(true);
		_gameManager.ui.ToggleScreen(ToggleUIObjects.Dashboard);
		_gameManager.ui.ShowDashBoard();
	}

	private void SaveProgress()
	{
		GameRoot.Music.Play(PlaylistType.CheckpointReached, false);
		// The checkpoint position becomes defaultSpawnPosition, the position FailState's revive
		// path moves the player back to.
		_gameManager.defaultSpawnPosition = DataRouter.GetData<Vector3>(DataType.SavePosition);
		int count = _gameManager.spawnManagersCollection.Count();
		for (int j = 0; j < count; j++)
		{
			PrefabItemInfo info = _gameManager.spawnManagersCollection.collection[j];
			// Entries with no spawned object are skipped before GetComponent is called.
			if (_gameManager.spawnManagersCollection.GetItem<GameObject>(info.type) == null)
			{
				continue;
			}
			SpawnManager manager = _gameManager.spawnManagersCollection.GetItem<GameObject>(info.type).GetComponent<SpawnManager>();

			if (manager.gameObject.activeSelf)
			{
				// Recording starts on active managers only; FailState stops it on death and resets
				// them to the last record on revive.
				manager.StartRecording();
			}
		}
	}

	public override void Initialize()
	{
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
		// The RunningState teardown runs before this state's own handlers are detached.
		base.Dispose();
		_player.DeathEvent -= OnPlayerDead;
		DataRouter.UnsubscribeFrom(DataType.PlayerInterract, OnFirstInterract);
		DataRouter.UnsubscribeFrom(DataType.TutorialContinue, OnTutorialContinue);
		DataRouter.UnsubscribeFrom(DataType.TutorialObjective, ShowTutorial);
		DataRouter.UnsubscribeFrom(DataType.ReachLevelEnd, OnComplete);
		DataRouter.UnsubscribeFrom(DataType.SavePosition, SaveProgress);

	}
}
