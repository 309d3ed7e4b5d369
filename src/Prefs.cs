/// <summary>
/// Keys of analytics parameters and build indices of the extra scenes.
/// </summary>
public static class Prefs
{
	public const string DOG_ID = "dog_id";
	public const string LEVEL_ID = "level_id";
	public const string POWER_ID = "power_id";
	public const string WORLD_ID = "world_id";
	public const string SCORE_COINS_PREFIX = "score_coins";

	public const int MINI_GAME_LEVEL = 2;
	public const int TUTORIAL_SCENE = 3;
}
