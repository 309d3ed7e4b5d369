/// <summary>
/// The screens and panels of the UI, by the names of their objects.
/// </summary>
public enum ToggleUIObjects
{
	Game,
	PowerSelect,
	PowerUpsList,
	PurchaseConfirmation,
	GameOver,
	GameOverRevive,
	CardMinigameScreen,
	Dashboard,
	Empty
}
