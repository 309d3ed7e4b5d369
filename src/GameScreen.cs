/// <summary>
/// A screen switcher that can show the purchase confirmation screen.
/// </summary>
public class GameScreen : ScreenSwitcher
{
	public void ShowConfirmationPopUp()
	{
		ToggleScreen(ToggleUIObjects.PurchaseConfirmation);
	}
}
