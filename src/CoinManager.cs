/// <summary>
/// The coins' spawner: a coin picked up is deactivated.
/// </summary>
public class CoinManager : SpawnManager
{
	public int TotalCoins
	{
		get { return _spawned.Count; }
	}

	public int CollectedCoins()
	{
		return _spawned.FindAll(coin => !coin.activeSelf).Count;
	}
}
