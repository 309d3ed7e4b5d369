/*
 * Purchase step for a power. Construction subscribes to four purchase DataTypes and opens the
 * confirmation pop-up. Accepting buys the good through GameRoot.Grow and sends analytics. A
 * success, failure or decline message unsubscribes and switches _state to a fresh
 * PowerSelectState, which UpdateState then returns.
 */
using DataTransfer;

/// <summary>
/// State for purchasing character power
/// </summary>
public class PowerPurchaseState : LevelState
{
    private string _purchasedItemId;

    public PowerPurchaseState(GameManager gameManager, string goodId)
        : base(gameManager)
    {
        // Success is routed to the decline handler too, so any end of the purchase leads back to
        // power selection.
        DataRouter.SubscribeTo(DataType.PurchaseSuccess, OnPurchaseDecline);
        DataRouter.SubscribeTo(DataType.PurchaseFail, OnPurchaseDecline);

        DataRouter.SubscribeTo(DataType.PurchaseAccepted, OnPurchaseAccept);
        DataRouter.SubscribeTo(DataType.PurchaseDeclined, OnPurchaseDecline);

        _purchasedItemId = goodId;

        _gameManager.ui.gameScreen.ShowConfirmationPopUp();
    }

    private void OnPurchaseAccept()
    {
        GameRoot.Grow.BuyGood(_purchasedItemId);

        SendAnalytics(GameRoot.Grow.Instance.GetItemById(_purchasedItemId).Name);
    }

    private void OnPurchaseFail()
    {
        OnPurchaseDecline();
    }

    private void OnPurchaseDecline()
    {
        // Unsubscribing first keeps further purchase messages from reaching this state once it has
        // handed over.
        Dispose();
        _state = new PowerSelectState(_gameManager.player, _gameManager);
        _state.Initialize();
    }

    private void SendAnalytics(string itemName)
    {
        // The same PowerBought event goes out twice with the item name, differing only in the
        // final flag passed to AnalyticsManager.
        var name = DataType.PowerBought.ToString();
        var parameters = new System.Collections.Generic.Dictionary<string, object>
            {
                {Prefs.POWER_ID, itemName},
            };
        AnalyticsManager.SendEvent(name, parameters, true);

        name = DataType.PowerBought.ToString();
        parameters = new System.Collections.Generic.Dictionary<string, object>
            {
                {Prefs.POWER_ID, itemName},
            };
        AnalyticsManager.SendEvent(name, parameters, false);
    }


    public override void Initialize()
    {
    }

    public override void SwitchState()
    {
        base.SwitchState();
    }

    public override LevelState UpdateState(GameManager input)
    {
        return _state;
    }

    protected override void Dispose()
    {
        // Each unsubscription repeats a constructor subscription with the same handler, so none
        // stay registered.
        DataRouter.UnsubscribeFrom(DataType.PurchaseSuccess, OnPurchaseDecline);
        DataRouter.UnsubscribeFrom(DataType.PurchaseFail, OnPurchaseDecline);

        DataRouter.UnsubscribeFrom(DataType.PurchaseAccepted, OnPurchaseAccept);
        DataRouter.UnsubscribeFrom(DataType.PurchaseDeclined, OnPurchaseDecline);
    }
}
