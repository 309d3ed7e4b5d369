namespace DataTransfer
{
	/// <summary>
	/// What is sent on the DataRouter; a power-up's use is sent as its own type.
	/// </summary>
	public enum DataType
	{
		AchievementUpdated,
		CharacterPositionAnswer,
		GoToNextLevel,
		LevelComplete,
		LevelRestart,
		LevelSelect,
		LevelStart,
		PlayerInterract,
		PlayerRevived,
		PowerBought,
		PowerInitialized,
		PowerSelected,
		PurchaseAccepted,
		PurchaseDeclined,
		PurchaseFail,
		PurchaseStart,
		PurchaseSuccess,
		ReachLevelEnd,
		SavePosition,
		TutorialContinue,
		TutorialObjective,
		WorldComplete,
		cardMinigameResult,
		cardMinigameSkip,
		Magnet,
		Shield,
		Sprint,
		Hustler,
		ExpiriencedExplorer
	}
}
