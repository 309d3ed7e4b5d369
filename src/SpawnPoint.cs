using UnityEngine;

/// <summary>
/// Marks where an item of its type is spawned.
/// </summary>
public class SpawnPoint : MonoBehaviour
{
	public CustomItemType type;
}
