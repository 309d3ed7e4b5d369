/*
 * Plays the forest_2 tutorial with rex through its first objective, an objective popup, a
 * checkpoint, a death and the end, checking time scale, scenes, spawn points and level counts at
 * each step.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

public class TutorialTests : GameTest
{
	[Fact]
	public void TheTutorialRunsItsObjectivesDeathsAndEnd()
	{
		Assert.StartsWith("state=TutorialRunState", Start("forest_2", "rex", "frames 2"));
		var tutorial = Manager.tutorialManager;
		var powers = Manager.powerUpManager;
		Assert.Equal("jump", tutorial.GetCurrentObjective().type);
		Assert.Equal(Config.HUSTLER_TRAIT, powers.GetPower(SlotType.Trait).id);
		Assert.Equal("Sprint", powers.GetPower(SlotType.TraitSecondary).id);
		Assert.True(Manager.player.listensPowerUps);
		// The tutorial starts on the jump objective with both trait slots filled, the player
		// listening for power-ups and the objective's start checkpoint active.
		Assert.True(tutorial.GetCurrentObjective().startCheckpoint.activeSelf);

		Assert.Contains("player=(1.00, 1.00, 0.00)", Run("click PlayerInterract", "frames 10", "click PlayerInterract"));
		Assert.False(GameRoot.Hint.shown);

		// The magnet objective pauses time, loads the tutorial scene as a second scene, moves the
		// spawn point to Checkpoint2 and puts Magnet in the main slot.
		Assert.StartsWith("state=TutorialRunState screen=Empty", Run("send TutorialObjective magnet"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(Prefs.TUTORIAL_SCENE, SceneManager.GetSceneAt(1).buildIndex);
		Assert.Equal(tutorial.GetCurrentObjective().startCheckpoint.transform, Manager.spawnPoint);
		Assert.Equal("Checkpoint2", Manager.spawnPoint.name);
		Assert.Equal("Magnet", powers.GetPower(SlotType.Main).id);
		Assert.StartsWith("state=TutorialRunState screen=Game", Run("click TutorialContinue"));
		Assert.Equal(1, SceneManager.sceneCount);
		Assert.Equal(1, Time.timeScale);

		// A saved position still plays the checkpoint music and sets the default spawn.
		Run("send SavePosition 20,1,0");
		Assert.Equal(PlaylistType.CheckpointReached, GameRoot.Music.playing);
		Assert.Equal(new Vector3(20, 1, 0), Manager.defaultSpawnPosition);

		var player = Manager.player;
		// A hit puts a new player at (0, 1, 0), not the saved (20, 1, 0), counts one play without
		// completion and destroys the old player.
		Assert.Contains("player=(0.00, 1.00, 0.00)", Run("hit"));
		var level = GameRoot.Level.GetCurrentLevel();
		Assert.Equal(1, level.GetTimesPlayed());
		Assert.Equal(0, level.GetTimesCompleted());
		Assert.False(player);
		Assert.Single(Object.FindObjectsOfType<Player>());
		Assert.StartsWith("state=TutorialRunState", Run("frames 2"));

		// The end goes straight to the dashboard, counts one completion and pauses time.
		Assert.Contains("screen=Dashboard", Run("send ReachLevelEnd"));
		Assert.Equal(1, level.GetTimesCompleted());
		Assert.Equal(0, Time.timeScale);
	}
}
