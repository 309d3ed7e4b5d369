using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// Keeps the game's stored data by kind; SaveAll writes it all out as one JSON text.
/// </summary>
public class StorageManager
{
	private readonly Dictionary<string, object> _data = new Dictionary<string, object>();
	public string saved;

	public void StoreData<TData, TValue>(TValue value) where TData : ICollection<TValue>, new()
	{
		object data;
		if (!_data.TryGetValue(typeof(TData).Name, out data))
		{
			data = new TData();
			_data[typeof(TData).Name] = data;
		}
		((TData)data).Add(value);
	}

	public void SaveAll()
	{
		saved = JsonSerializer.Serialize(_data);
		Debug.Log("Storage > saved " + saved);
	}
}
