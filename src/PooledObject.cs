/*
 * Base for reusable objects: a prefab hands out instances through its pool, and an instance
 * returns to the pool it records, or is destroyed without one. Every scene load returns live
 * instances the same way, while reset and disable restore the scale captured in Awake.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PooledObject : MonoBehaviour
{   
    [NonSerialized]
    ObjectPool poolCache;
    public ObjectPool Pool { get; set; }

    Vector3 initialScale = Vector3.one;
        
    void Awake()
    {
        // Removed again in OnDestroy, so destroyed instances stop receiving later scene loads.
        SceneManager.sceneLoaded += SceneManager_sceneLoaded;
        initialScale = transform.localScale;
    }

    void OnDestroy()
    {
        SceneManager.sceneLoaded -= SceneManager_sceneLoaded;
    }

    public T GetPooledInstance<T>(CanvasType canvasType) where T : PooledObject
    {
        if (!poolCache)
        {
            poolCache = ObjectPool.GetPool(this);
        }

        return (T) poolCache.GetObject(canvasType);
    }

    public void ReturnToPool()
    {
        if (Pool)
        {
            Pool.AddObject(this);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public virtual void ResetObject()
    {
        transform.localScale = initialScale;
        gameObject.SetActive(true);
    }

    public virtual void DisableObject()
    {
        transform.localScale = initialScale;
        gameObject.SetActive(false);
    }

    void SceneManager_sceneLoaded(Scene arg0, LoadSceneMode arg1)
    {
        ReturnToPool();
    }
}
