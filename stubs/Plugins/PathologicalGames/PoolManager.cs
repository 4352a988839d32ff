// Stands in for PathologicalGames' PoolManager and SpawnPool: spawning through Instantiate, despawning by deactivating for reuse.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
	}

	/// <summary>The pools by name; a pool the scene has not got yet is made when first named.</summary>
	public class SpawnPoolsDict
	{
		readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

		public SpawnPool this[string poolName]
		{
			get
			{
				SpawnPool pool;
				if (!pools.TryGetValue(poolName, out pool) || pool == null)
				{
					pool = new GameObject(poolName).AddComponent<SpawnPool>();
					pool.poolName = poolName;
					pools[poolName] = pool;
				}
				return pool;
			}
		}
	}

	/// <summary>Instances of prefabs (loaded from Resources by name) kept under the pool's object.</summary>
	public class SpawnPool : MonoBehaviour
	{
		public string poolName = "";
		readonly Dictionary<Transform, string> spawned = new Dictionary<Transform, string>();
		readonly List<KeyValuePair<string, Transform>> despawned = new List<KeyValuePair<string, Transform>>();

		/// <summary>An instance of the named prefab: a despawned one again if there is one, else a new copy.</summary>
		public Transform Spawn(string prefabName)
		{
			Transform instance = null;
			int i = despawned.FindIndex(e => e.Key == prefabName && e.Value != null);
			if (i >= 0)
			{
				instance = despawned[i].Value;
				despawned.RemoveAt(i);
			}
			else
			{
				GameObject prefab = Resources.Load<GameObject>(prefabName);
				instance = Instantiate(prefab, transform).transform;
				instance.name = prefabName;
			}
			spawned[instance] = prefabName;
			instance.gameObject.SetActive(true);
			return instance;
		}

		/// <summary>Deactivates the instance and takes it back under the pool for reuse.</summary>
		public void Despawn(Transform instance)
		{
			string prefabName;
			if (instance == null || !spawned.TryGetValue(instance, out prefabName))
			{
				Debug.LogError(poolName + ": " + (instance != null ? instance.name : "null") + " was not spawned by this pool");
				return;
			}
			spawned.Remove(instance);
			instance.gameObject.SetActive(false);
			instance.SetParent(transform);
			despawned.Add(new KeyValuePair<string, Transform>(prefabName, instance));
		}

		public void DespawnAll()
		{
			foreach (Transform instance in new List<Transform>(spawned.Keys)) Despawn(instance);
		}
	}
}
