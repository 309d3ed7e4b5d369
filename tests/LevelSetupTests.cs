/*
 * Checks that two frames of the default level and dog set up all a run needs before power
 * selection: pools, level and chunk instances, player stats and traits, coins, background, hint
 * and level-start records.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class LevelSetupTests : GameTest
{
	[Fact]
	public void TwoFramesSetUpAnOrdinaryLevelForPowerSelection()
	{
		string status = Start(commands: "frames 2");

		// The status lists state, screen, level, player position, coins collected out of the
		// level's total, and scores.
		Assert.Equal("state=PowerSelectState screen=Game/PowerSelect level=forest_1 player=(0.00, 1.00, 0.00) coins=0/5 scores={}", status);
		var pools = Manager.poolsCollection;
		Assert.True(pools.GetItem<GameObject>(CustomItemType.Forest).activeSelf);
		Assert.False(pools.GetItem<GameObject>(CustomItemType.Desert).activeSelf);
		Assert.Equal(1, Count("Level1(Clone)"));
		Assert.Equal(6, Count("Chunk(Clone)"));
		var player = Manager.player;
		Assert.Equal(5, player.runSpeed);
		Assert.Equal(0.5f, player.debuffInfluence);
		Assert.Equal(Config.HUSTLER_TRAIT, player.trait);
		Assert.Equal("Sprint", player.secondaryTrait);
		Assert.Equal(1, Count("Rex(Clone)"));
		// Five coins, 4 apart from x = 5 to 21, in the order the objects are found.
		Assert.Equal(new[] { 5f, 9, 13, 17, 21 }, Object.FindObjectsOfType<Transform>().Where(t => t.name == "Coin(Clone)").Select(t => t.position.x));
		Assert.True(Manager.backgroundManager.gameObject.activeSelf);
		Assert.Equal(3, Count("BackgroundTile(Clone)"));
		Assert.True(GameRoot.Hint.shown);
		Assert.Equal(1, GameRoot.Level.GetCurrentLevel().GetTimesStarted());
		// Two events start with LevelStart, one of them naming level Forest 1 and the dog Rex.
		Assert.Equal(2, Events("LevelStart"));
		Assert.Equal(1, Events("LevelStart level_id=Forest 1 dog_id=Rex"));
	}
}
