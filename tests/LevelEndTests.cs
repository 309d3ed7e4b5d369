/*
 * Drives levels to their end and checks what follows: stored scores, records, save data and
 * analytics, then the next state and screen, the dashboard panels, the move to the next level or
 * off the world's last one, and the card mini-game the default dog meets first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelEndTests : GameTest
{
	/// <summary>
	/// The scout reaches the end with Magnet chosen and started and three coins collected.
	/// </summary>
	[Fact]
	public void TheExplorersLevelEndSavesTheScoreAndShowsTheDashboard()
	{
		Start(ExampleGame.FirstLevel, "scout", "frames 2", "send PowerSelected Magnet", "click PowerInitialized", "collect 3");

		// Reaching the end is expected to store five explorer-bonus and five common-collectable
		// points, set the coin record to 100, clear the temporary good, use up the Magnet balance,
		// save the scout as a used character, leave two LevelComplete events and pause time.
		Run("send ReachLevelEnd");
		Assert.Equal(5, ScoreManager.GetStoredScoreByType(ScoreType.ExpiriencedExplorerBonus));
		Assert.Equal(5, ScoreManager.GetStoredScoreByType(ScoreType.CommonCollectable));
		Assert.Equal(1, ScoreManager.GetScoreLimit(ScoreType.RareCollectable));
		var level = GameRoot.Level.GetCurrentLevel();
		Assert.Equal(1, level.GetTimesCompleted());
		Assert.Equal(100, level.Scores["forest_1_coins"].Record);
		Assert.Null(GameRoot.Grow.GetTemporaryEquippedGoodID());
		Assert.Equal(0, Manager.powerUpManager.powerUps.Find(p => p.id == "Magnet").balance);
		Assert.Contains("{\"TotalUsedCharactersData\":[\"scout\"]}", GameRoot.Storage.saved);
		Assert.Equal(2, Events("LevelComplete"));
		Assert.Equal(0, Time.timeScale);

		// Five frames later the dashboard shows with the level-clear music; only the rare panel is
		// hidden.
		Assert.StartsWith("state=DashboardState screen=Dashboard", Run("frames 5"));
		Assert.Equal(PlaylistType.LevelClearTheme, GameRoot.Music.playing);
		Assert.True(Manager.ui.dashboard.coins.activeSelf);
		Assert.False(Manager.ui.dashboard.rare.activeSelf);
		Assert.True(Manager.ui.dashboard.powerup.activeSelf);
		Assert.True(Manager.ui.dashboard.revive.activeSelf);
		// Collected and limit both read 5, and the bonus reads "+ 5", the five explorer-bonus
		// points stored above.
		Assert.Equal("5", Manager.ui.dashboard.coinsCollected.text);
		Assert.Equal("5", Manager.ui.dashboard.coinsLimit.text);
		Assert.Equal("+ 5", Manager.ui.dashboard.bonusCounter.text);
		Assert.True(Manager.ui.dashboard.bonusGroup.activeSelf);
	}

	/// <summary>
	/// AchievementUpdated sent after the end, before any frame, leads to the trophy state instead
	/// of the dashboard.
	/// </summary>
	[Fact]
	public void AnAchievementBeforeTheNextFrameGivesTheTrophyState()
	{
		Start(ExampleGame.FirstLevel, "scout", "frames 2", "click PlayerInterract", "send ReachLevelEnd", "send AchievementUpdated");

		Assert.StartsWith("state=TrophyState", Run("frames 5"));
	}

	[Fact]
	public void TheDashboardGoesOnToTheNextLevelAndEndsTheWorldOnItsLast()
	{
		Start(ExampleGame.FirstLevel, "scout", "frames 2", "click PlayerInterract", "send ReachLevelEnd", "frames 5");

		// Going on from the dashboard loads forest_2, a tutorial level with four coins, replacing
		// the Level1 instance with a Level2 one.
		Assert.Equal("state=TutorialRunState screen=Empty level=forest_2 player=(0.00, 1.00, 0.00) coins=0/4 scores={}", Run("click GoToNextLevel", "frames 2"));
		Assert.Equal(1, Count("Level2(Clone)"));
		Assert.Equal(0, Count("Level1(Clone)"));

		// On forest_3 the dashboard tap quits and logs one WorldComplete event, yet the world's
		// info is expected to stay not completed.
		Start("forest_3", "scout", "frames 2", "click PlayerInterract", "send ReachLevelEnd", "frames 5", "click PlayerInterract");
		Assert.True(_game.HasQuit);
		Assert.Equal(1, Events("WorldComplete world_id=Forest"));
		Assert.False(GameRoot.Level.GetCurrentWorldInfo().completed);
	}

	/// <summary>
	/// With the default dog the end opens the card mini-game; a winning result adds 10 hustler
	/// points.
	/// </summary>
	[Fact]
	public void TheCardMiniGameAddsItsBonusOnAWinAndGoesOnToTheDashboard()
	{
		Start(commands: new[] { "frames 2", "click PlayerInterract", "send ReachLevelEnd", "click cardMinigameResult" });
		Assert.Equal(10, ScoreManager.GetCurrentScoreByType(ScoreType.HustlerBonus));

		// The mini-game comes as a second loaded scene, and a losing result leaves the hustler
		// bonus at 0.
		Start(commands: new[] { "frames 2", "click PlayerInterract", "collect 1" });
		Assert.StartsWith("state=HustlerState screen=CardMinigameScreen", Run("send ReachLevelEnd"));
		Assert.Equal(2, SceneManager.sceneCount);
		Run("click cardMinigameResult false");
		Assert.Equal(0, ScoreManager.GetCurrentScoreByType(ScoreType.HustlerBonus));

		// Skipping and five frames reach the dashboard with one scene left, a coin record of 20
		// and the coin panel and bonus group hidden.
		Assert.StartsWith("state=DashboardState screen=Dashboard", Run("click cardMinigameSkip", "frames 5"));
		Assert.Equal(1, SceneManager.sceneCount);
		Assert.Equal(20, GameRoot.Level.GetCurrentLevel().Scores["forest_1_coins"].Record);
		Assert.False(Manager.ui.dashboard.coins.activeSelf);
		Assert.False(Manager.ui.dashboard.bonusGroup.activeSelf);
	}
}
