// Stand-in for the PoolManager library: pools found by name, each a scene component that reuses
// despawned instances of its prefabs.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
	}

	public class SpawnPool : MonoBehaviour
	{
		public string poolName;
		public List<Transform> prefabs = new List<Transform>();
		readonly List<KeyValuePair<string, Transform>> mInstances = new List<KeyValuePair<string, Transform>>();

		void Awake() { PoolManager.Pools[poolName] = this; }

		/// <summary>A despawned instance of the named prefab, or a new one; active on return.</summary>
		public Transform Spawn(string prefabName)
		{
			foreach (KeyValuePair<string, Transform> pair in mInstances)
				if (pair.Key == prefabName && pair.Value != null && !pair.Value.gameObject.activeSelf)
				{
					pair.Value.gameObject.SetActive(true);
					return pair.Value;
				}
			foreach (Transform prefab in prefabs)
				if (prefab.name == prefabName)
				{
					GameObject instance = (GameObject)Instantiate(prefab.gameObject, transform.position, Quaternion.identity);
					instance.transform.parent = transform;
					mInstances.Add(new KeyValuePair<string, Transform>(prefabName, instance.transform));
					return instance.transform;
				}
			return null;
		}

		public void Despawn(Transform instance) { instance.gameObject.SetActive(false); }
	}
}
