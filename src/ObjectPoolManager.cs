/*
 * Persistent singleton that spawns instances of one named prefab from one named PoolManager pool
 * and returns them there. Both names must match a configured pool.
 */
using UnityEngine;
using PathologicalGames;

public class ObjectPoolManager : CSingletonMonobehaviour<ObjectPoolManager> 
{
	public string PoolName;
	public string PoolPrefabName;
	
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	public GameObject SpawnPoolObject()
	{
		Transform temp_Transform = PathologicalGames.PoolManager.Pools[PoolName].Spawn(PoolPrefabName);

		return temp_Transform.gameObject;
	}

	public void DespawnPoolObject(GameObject gameObject)
	{
		PathologicalGames.PoolManager.Pools[PoolName].Despawn(gameObject.transform);
	}
}
