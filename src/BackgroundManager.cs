using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays the world's background tiles side by side from the camera on.
/// </summary>
public class BackgroundManager : MonoBehaviour
{
	public GameObject tilePrefab;
	public int tilesCount = 3;
	public float tileWidth = 20;

	private readonly List<GameObject> _tiles = new List<GameObject>();

	public void Init()
	{
		float start = Camera.main.transform.position.x;
		for (int i = 0; i < tilesCount; i++)
		{
			var tile = Instantiate(tilePrefab);
			tile.transform.position = new Vector3(start + i * tileWidth, 0, 10);
			tile.transform.parent = transform;
			_tiles.Add(tile);
		}
	}

	public void Dispose()
	{
		foreach (var tile in _tiles)
		{
			Destroy(tile);
		}
		_tiles.Clear();
	}
}
