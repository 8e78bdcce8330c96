/*
 * Stand-in for the SmartPool plug-in. A pool is this component with the PoolName and Prefab the
 * scene sets; it registers itself in Awake and keeps every instance it spawned. Spawn(name) wakes a
 * despawned instance or instantiates the prefab; Despawn deactivates an instance for the next Spawn
 * and destroys an object that came from no pool. Destroyed pools (== null) are never used.
 */
using System.Collections.Generic;
using UnityEngine;

public class SmartPool : MonoBehaviour
{
	public string PoolName;
	public GameObject Prefab;
	static readonly List<SmartPool> pools = new List<SmartPool>();
	readonly List<GameObject> items = new List<GameObject>();

	void Awake()
	{
		pools.Add(this);
	}

	static SmartPool Find(string name)
	{
		for (int i = pools.Count - 1; i >= 0; i--)
		{
			if (pools[i] == null)
				pools.RemoveAt(i);
			else if (pools[i].PoolName == name)
				return pools[i];
		}
		return null;
	}

	public static GameObject Spawn(string name)
	{
		SmartPool pool = Find(name);
		if (pool == null)
		{
			Debug.Log("SmartPool: no pool named " + name);
			return null;
		}
		pool.items.RemoveAll(i => i == null);
		GameObject go = pool.items.Find(i => !i.activeSelf);
		if (go == null)
		{
			go = (GameObject)Instantiate(pool.Prefab);
			pool.items.Add(go);
		}
		go.SetActive(true);
		return go;
	}

	public static void Despawn(GameObject go)
	{
		foreach (SmartPool pool in pools)
		{
			if (pool != null && pool.items.Contains(go))
			{
				go.SetActive(false);
				return;
			}
		}
		Destroy(go);
	}
}
