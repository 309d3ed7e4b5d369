/// <summary>
/// Holds the name of the layer used for the player.
/// </summary>
public static class PhysicalLayers
{
	public const string PLAYER = "Player";
}
