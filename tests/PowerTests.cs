/*
 * Covers the power-up slots from selection into the run: what the first tap fills, how a chosen
 * power and its use count enter the main slot, how a temporary good carries over a hit, and how a
 * declined, unpaid or paid purchase leads back to selection.
 */
using DataTransfer;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class PowerTests : GameTest
{
	/// <summary>
	/// After three frames the character position answered on the data router matches the player,
	/// and the camera shares the player's x.
	/// </summary>
	[Fact]
	public void ATapWithNoPowerChosenStartsTheRunWithTheTraitsOnly()
	{
		Start(commands: "frames 3");
		Assert.Equal(Manager.player.transform.position, DataRouter.GetData<Vector3>(DataType.CharacterPositionAnswer));
		Assert.Equal(Manager.player.transform.position.x, Camera.main.transform.position.x);
		// Camera size and time scale are changed so the assertions below show the first tap
		// setting them to 5 and 1.
		Camera.main.orthographicSize = 7;
		Time.timeScale = 0;

		// The first tap starts the run with the main slot empty and both trait slots filled.
		Assert.StartsWith("state=CampaignRunState screen=Game/PowerUpsList", Run("click PlayerInterract"));
		var powers = Manager.powerUpManager;
		Assert.Null(powers.GetPower(SlotType.Main));
		Assert.Equal(Config.HUSTLER_TRAIT, powers.GetPower(SlotType.Trait).id);
		Assert.Equal("Sprint", powers.GetPower(SlotType.TraitSecondary).id);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(5, Camera.main.orthographicSize);
	}

	/// <summary>
	/// Choosing Magnet alone leaves the tap in selection; the run starts on PowerInitialized, and
	/// each Magnet click counts a use.
	/// </summary>
	[Fact]
	public void AChosenPowerGoesIntoTheMainSlotAndCountsItsUses()
	{
		Start(commands: new[] { "frames 2", "send PowerSelected Magnet" });
		Assert.StartsWith("state=PowerSelectState", Run("click PlayerInterract"));

		Assert.StartsWith("state=CampaignRunState", Run("click PowerInitialized", "click Magnet", "click Magnet"));
		Assert.Equal("Magnet", Manager.powerUpManager.GetPower(SlotType.Main).id);
		Assert.Equal(2, Manager.powerUpManager.SlotUsesCount(SlotType.Main));
		// Four clicks in all are expected to count three uses, so the count stops at three.
		Run("click Magnet", "click Magnet");
		Assert.Equal(3, Manager.powerUpManager.SlotUsesCount(SlotType.Main));
	}

	/// <summary>
	/// After Magnet is chosen and the player hit, a tap and two frames go straight into the run
	/// with Magnet in the main slot.
	/// </summary>
	[Fact]
	public void ATemporaryGoodSkipsTheSelectionAfterARestart()
	{
		Start(commands: new[] { "frames 2", "send PowerSelected Magnet", "click PowerInitialized", "hit" });

		Assert.StartsWith("state=CampaignRunState screen=Game/PowerUpsList", Run("click PlayerInterract", "frames 2"));
		Assert.Equal("Magnet", Manager.powerUpManager.GetPower(SlotType.Main).id);
	}

	/// <summary>
	/// Declining goes back to selection; accepting while payments do not go through does too,
	/// leaving Shield as the failed purchase, and the purchase can be started again.
	/// </summary>
	[Fact]
	public void APurchaseAnsweredUnpaidGoesBackToPowerSelection()
	{
		Start(commands: "frames 2");
		Assert.StartsWith("state=PowerPurchaseState screen=Game/PurchaseConfirmation", Run("send PurchaseStart Shield"));
		Assert.StartsWith("state=PowerSelectState screen=Game/PowerSelect", Run("click PurchaseDeclined"));

		Assert.StartsWith("state=PowerPurchaseState", Run("send PurchaseStart Shield"));
		Assert.StartsWith("state=PowerSelectState screen=Game/PowerSelect", Run("click PurchaseAccepted"));
		Assert.Equal(2, Events("PowerBought power_id=Shield"));
		Assert.Equal("Shield", DataRouter.GetData<string>(DataType.PurchaseFail));
		Assert.StartsWith("state=PowerPurchaseState", Run("send PurchaseStart Shield"));
	}

	[Fact]
	public void APaidPurchaseGoesBackToPowerSelectionToo()
	{
		Start(commands: new[] { "frames 2", "send PurchaseStart Shield" });
		// The payment flag is static, so the finally block sets it back even when the assertion
		// fails.
		StoreInventory.paymentsGoThrough = true;
		try
		{
			Assert.StartsWith("state=PowerSelectState", Run("click PurchaseAccepted"));
		}
		finally
		{
			StoreInventory.paymentsGoThrough = false;
		}
		Assert.Equal("Shield", DataRouter.GetData<string>(DataType.PurchaseSuccess));
	}
}
