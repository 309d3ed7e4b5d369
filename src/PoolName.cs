/// <summary>
/// Holds the pool name given to the visual effects SpawnPool.
/// </summary>
public static class PoolName
{
	public const string VISUAL_EFFECTS = "VisualEffects";
}
