/// <summary>
/// Kinds of spawnable items, and the worlds.
/// </summary>
public enum CustomItemType
{
	Character,
	Coin,
	Forest,
	Desert
}
