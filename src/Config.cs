public static class Config
{
	public const int EXPERIENCED_EXPLORER_BONUS = 5;

	/// <summary>
	/// Trait ids that choose the level's end.
	/// </summary>
	public const string HUSTLER_TRAIT = "Hustler";
	public const string EXPERIENCED_EXPLORER_TRAIT = "ExpiriencedExplorer";
}
