using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pool of the flyer's bars, handed out by prefab name; released bars are reused before new ones
/// are made.
/// </summary>
public class ObjectPool : MonoBehaviour {

	public GameObject[] prefabs;
	/// <summary>
	/// Bars handed out and not yet released.
	/// </summary>
	public int ActiveCount;

	List<GameObject> inactiveInstances = new List<GameObject>();

	public GameObject GetObject(string prefabName)
	{
		GameObject spawned = inactiveInstances.Find(o => o.name == prefabName);
		if (spawned != null)
		{
			inactiveInstances.Remove(spawned);
		}
		else
		{
			spawned = Instantiate(System.Array.Find(prefabs, p => p.name == prefabName));
			// Keeps the prefab's name so the copy is found again once released.
			spawned.name = prefabName;
		}
		spawned.SetActive(true);
		ActiveCount++;
		return spawned;
	}

	public void ReleaseObject(GameObject toRelease)
	{
		// A bar can leave the killer collider and the view in the same frame; it counts once.
		if (inactiveInstances.Contains(toRelease))
		{
			return;
		}
		toRelease.SetActive(false);
		inactiveInstances.Add(toRelease);
		ActiveCount--;
	}
}
