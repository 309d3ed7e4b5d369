// Stand-in for Soomla Store's StoreInventory, a billing service: every purchase answers unpaid.
// Only a test's own call may set payments to go through.
namespace Soomla.Store
{
	public static class StoreInventory
	{
		public static bool paymentsGoThrough;

		public static bool BuyItem(string itemId)
		{
			UnityEngine.Debug.Log("Store > buy " + itemId + ": " + (paymentsGoThrough ? "paid" : "unpaid"));
			return paymentsGoThrough;
		}
	}
}
