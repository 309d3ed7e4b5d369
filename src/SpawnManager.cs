using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns its prefab at its spawn points. From a checkpoint it records which items were still
/// there, so that a revive can put back those taken since.
/// </summary>
public class SpawnManager : MonoBehaviour
{
	public Transform playerTransform;
	public Transform[] spawnPoints;
	public Camera gameCamera;
	public GameObject defaultSpawnPrefab;
	public List<PrefabItemInfo> spawnItems;

	protected List<GameObject> _spawned = new List<GameObject>();
	private List<GameObject> _record = new List<GameObject>();
	private List<GameObject> _taken = new List<GameObject>();

	public void MainInitialize()
	{
		foreach (var point in spawnPoints)
		{
			var item = Instantiate(defaultSpawnPrefab);
			item.transform.position = point.position;
			_spawned.Add(item);
		}
	}

	public void Dispose()
	{
		foreach (var item in _spawned)
		{
			Destroy(item);
		}
		_spawned.Clear();
		_record.Clear();
		_taken.Clear();
	}

	public void StartRecording()
	{
		_record = _spawned.FindAll(item => item.activeSelf);
		_taken.Clear();
	}

	/// <summary>
	/// Closes the record: the items there at the checkpoint and gone now are the ones taken.
	/// </summary>
	public void StopRecording()
	{
		_taken = _record.FindAll(item => !item.activeSelf);
	}

	public void ResetToLastRecord()
	{
		foreach (var item in _taken)
		{
			item.SetActive(true);
		}
		_taken.Clear();
	}
}
