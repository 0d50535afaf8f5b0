/*
 * Recycles GameObjects made from one prefab: GetObject reuses an inactive instance from a stack or
 * instantiates a new one tagged with a PooledObject that records its pool, and ReturnObject parks
 * it back under the pool, inactive. Objects from another pool, or from none, are destroyed
 * instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SimpleObjectPool : MonoBehaviour {

    public GameObject prefab;

    Stack<GameObject> inactiveInstances = new Stack<GameObject>();

    public GameObject GetObject()
    {
        GameObject spawnedGameObject;

        if(inactiveInstances.Count > 0)
        {
            spawnedGameObject = inactiveInstances.Pop();

        }
        else
        {
            spawnedGameObject = GameObject.Instantiate(prefab);
            PooledObject pooledObject = spawnedGameObject.AddComponent<PooledObject>();

            pooledObject.pool = this;
        }

        // A handed-out object starts unparented with unit scale, so the caller reparents it and
        // earlier scaling does not carry over.
        spawnedGameObject.transform.SetParent(null);

        spawnedGameObject.transform.localScale = new Vector3(1, 1, 1);

        spawnedGameObject.SetActive(true);

        return spawnedGameObject;


    }

    public void ReturnObject(GameObject toReturn)
    {
        PooledObject pooledObject = toReturn.GetComponent<PooledObject>();

        if (pooledObject != null && pooledObject.pool == this)
        {

            toReturn.transform.SetParent(transform);
            toReturn.SetActive(false);

            inactiveInstances.Push(toReturn);

        }
        else
        {
            Debug.LogWarning(toReturn.name + " was returned to a pool it wasn't spawned from! Destroying.");

            Destroy(toReturn);
        }
    }

}

public class PooledObject : MonoBehaviour
{
    public SimpleObjectPool pool;

}
