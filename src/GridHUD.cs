/*
 * Lays Chunk tiles under spawn points. InitGridPositions destroys the previous chunks, then makes
 * one chunk per spawn point at its grid cell.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays a grid tile (a Chunk) under each spawn point.
/// </summary>
public class GridHUD : MonoBehaviour
{
	public SpawnPoint[] spawnPoints;
	public GameObject chunkPrefab;
	public int chunkSize = 10;

	private readonly List<Chunk> _chunks = new List<Chunk>();

	public void InitGridPositions()
	{
		foreach (var chunk in _chunks)
		{
			chunk.Destroy();
		}
		_chunks.Clear();
		foreach (var point in spawnPoints)
		{
			var chunk = new Chunk(chunkPrefab, chunkSize);
			// Cells are floored divisions by chunkSize, so x 21 gives cell 2 and x -1 gives cell
			// -1.
			chunk.SetPosition(Mathf.FloorToInt(point.transform.position.x / chunkSize), Mathf.FloorToInt(point.transform.position.y / chunkSize));
			_chunks.Add(chunk);
		}
	}
}
