// Small working replacement for PathologicalGames' SpawnPool: registers itself under its name on
// Awake, reuses despawned instances of a prefab and instantiates more when none is free.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public class SpawnPool : MonoBehaviour
	{
		public string poolName;
		private readonly Dictionary<Transform, Transform> _prefabOf = new Dictionary<Transform, Transform>();
		private readonly List<Transform> _despawned = new List<Transform>();

		private void Awake()
		{
			PoolManager.Pools[poolName] = this;
		}

		public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
		{
			Transform instance = _despawned.Find(t => _prefabOf[t] == prefab);
			if (instance != null)
			{
				_despawned.Remove(instance);
			}
			else
			{
				instance = Instantiate(prefab);
				instance.parent = transform;
				_prefabOf[instance] = prefab;
			}
			instance.position = pos;
			instance.rotation = rot;
			instance.gameObject.SetActive(true);
			return instance;
		}

		public void Despawn(Transform instance)
		{
			instance.gameObject.SetActive(false);
			_despawned.Add(instance);
		}
	}
}
