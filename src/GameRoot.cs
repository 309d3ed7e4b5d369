/// <summary>
/// The game's services, reachable from every scene; the goods manager serves as both the
/// equipment and the shop.
/// </summary>
public static class GameRoot
{
	public static LevelManager Level;
	public static MusicManager Music;
	public static GoodsManager Equipable;
	public static GoodsManager Grow;
	public static HintManager Hint;
	public static StorageManager Storage;
}
