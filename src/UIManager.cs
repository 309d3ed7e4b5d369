/// <summary>
/// The level's screens; the game screen holds the power selection, the power-ups list and the
/// purchase confirmation.
/// </summary>
public class UIManager : ScreenSwitcher
{
	public Player player;
	public GameScreen gameScreen;
	public PowerUpSelection powerUpSelection;
	public DashboardUI dashboard;

	public void ShowPowerSelect()
	{
		gameScreen.ToggleScreen(ToggleUIObjects.PowerSelect);
	}

	public void ShowDashBoard()
	{
		ToggleScreen(ToggleUIObjects.Dashboard);
		dashboard.Init();
	}
}
