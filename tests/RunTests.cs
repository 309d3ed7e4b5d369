/*
 * Follows a run through movement, coins, a checkpoint, death with revive or restart, and a level
 * end that depends on the dog.
 */
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
	[Fact]
	public void ARevivePutsThePlayerBackAtTheCheckpointWithItsCoinsAndScores()
	{
		Start(commands: new[] { "frames 2", "click PlayerInterract" });
		// Thirty frames after the second tap move the player from x = 0 to 3.
		Assert.Contains("player=(3.00, 1.00, 0.00)", Run("click PlayerInterract", "frames 30"));
		Assert.False(GameRoot.Hint.shown);
		Assert.Contains("coins=2/5", Run("collect 2"));
		// The checkpoint becomes the default spawn and plays the checkpoint music.
		Run("send SavePosition 10,1,0");
		Assert.Equal(PlaylistType.CheckpointReached, GameRoot.Music.playing);
		Assert.Equal(new Vector3(10, 1, 0), Manager.defaultSpawnPosition);
		Assert.True(Manager.checkPointReached);
		Manager.powerUpManager.SelectFreePower("Magnet", SlotType.Main);
		bool timeUp = false;
		// Magnet in the main slot and a started 0.03-second timer let the test check both after
		// the revive.
		var timer = new Timer { SetTimeLimit = 0.03f };
		timer.onTimeUp += () => timeUp = true;
		timer.StartTimer();
		timer.TryTick();
		// With a checkpoint reached, the fail screen offers a revive.
		Assert.StartsWith("state=FailState screen=GameOverRevive", Run("collect 1", "hit"));

		string revived = Run("click PlayerRevived");
		// The revive puts the player at the checkpoint with coins back at 2/5, though a third was
		// collected before the hit, and one Revive score.
		Assert.Equal("state=CampaignRunState screen=Game/PowerUpsList level=forest_1 player=(10.00, 1.00, 0.00) coins=2/5 scores={Revive:1}", revived);
		Assert.Equal(new Vector3(10, 1, -10), Camera.main.transform.position);
		Assert.Equal(3, Count("BackgroundTile(Clone)"));
		Assert.Null(Manager.powerUpManager.GetPower(SlotType.Main));
		// The timer started before the death is expected not to fire on a tick after the revive.
		timer.TryTick();
		Assert.False(timeUp);
		Assert.Equal(1, Events("PlayerRevived level_id=Forest 1 dog_id=Rex"));
		// A second revive click changes nothing, and ten frames move the player one unit on.
		Assert.Equal(revived, Run("click PlayerRevived"));
		Assert.Contains("player=(11.00, 1.00, 0.00)", Run("click PlayerInterract", "frames 10"));
	}

	[Fact]
	public void WithNoCheckpointADeathRestartsTheLevel()
	{
		Start(commands: new[] { "frames 2", "click PlayerInterract", "click PlayerInterract", "frames 10", "collect 2" });
		// The trailing space keeps GameOverRevive from matching: without a checkpoint no revive is
		// offered.
		Assert.StartsWith("state=FailState screen=GameOver ", Run("hit"));

		// A tap logs LevelRestart, and two frames rebuild the level with one level and one player
		// instance.
		Run("click PlayerInterract");
		Assert.Equal(1, Events("LevelRestart level_id=Forest 1"));
		Assert.Equal("state=PowerSelectState screen=Game/PowerSelect level=forest_1 player=(0.00, 1.00, 0.00) coins=0/5 scores={}", Run("frames 2"));
		Assert.Equal(1, Count("Level1(Clone)"));
		Assert.Equal(1, Count("Player(Clone)"));
	}

	/// <summary>
	/// Rex ends in the hustler state; the scout reaches the dashboard and alone stores the explorer
	/// bonus.
	/// </summary>
	[Theory]
	[InlineData("rex", "HustlerState")]
	[InlineData("scout", "DashboardState")]
	public void TheLevelsEndFollowsThePlayersTraits(string dog, string state)
	{
		Start(ExampleGame.FirstLevel, dog, "frames 2", "click PlayerInterract");

		Assert.StartsWith("state=" + state, Run("send ReachLevelEnd"));
		Assert.Equal(dog == "scout" ? Config.EXPERIENCED_EXPLORER_BONUS : 0, ScoreManager.GetStoredScoreByType(ScoreType.ExpiriencedExplorerBonus));
	}
}
