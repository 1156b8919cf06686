/*
 * Keeps a reusable stack of instances of one PooledObject prefab on a persistent object, so
 * instances are recycled rather than destroyed. GetPool creates the pool, and Awake then builds
 * two overlay canvases, one sorted below and one above the UI. GetObject takes the most recently
 * returned instance, or instantiates a new one, and moves it onto the requested canvas. AddObject
 * stops its tweens, hides it and pushes it back, while canvases get Camera.main again after each
 * scene load.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ObjectPool : MonoBehaviour
{
    private List<PooledObject> pool = new List<PooledObject>();
    private PooledObject prefab;
    private Dictionary<CanvasType, Canvas> m_CanvasComponents = new Dictionary<CanvasType, Canvas>();
    
    public PooledObject GetObject(CanvasType canvasType)
    {
        PooledObject instance;
        // Taking from the end avoids shifting the list; with three pooled objects, index 2 is
        // taken.
        int lastIndex = pool.Count - 1;
        if (lastIndex >= 0)
        {
            instance = pool[lastIndex];
            pool.RemoveAt(lastIndex);
        }
        else
        {
            // When the pool is empty, the new instance gets a back reference to this pool.
            instance = Instantiate(prefab);
            instance.transform.SetParent(transform, false);
            instance.Pool = this;
        }
        
        // The dictionary indexer throws for a canvas type that has not been added.
        instance.transform.SetParent(m_CanvasComponents[canvasType].transform, false);
        // Last sibling draws on top of the other objects on the same canvas.
        instance.transform.SetAsLastSibling();
        instance.ResetObject();
        return instance;
    }
    
	// I chose not to create a flag to identify if the poolable object has already been released
    public void AddObject(PooledObject pooledObject)
    {
        // Kills DOTween tweens targeting this object so they stop while it is pooled.
        pooledObject.DOKill();
        pooledObject.gameObject.SetActive(false);
        pool.Add(pooledObject);
    }
    
    private void AddCanvasComponents()
    {
        Canvas belowUICanvas = CreateNewCanvas();
        // Orders -1 and 1 place these canvases behind and in front of a canvas at the default
        // order 0.
        belowUICanvas.sortingOrder = -1;
        belowUICanvas.name = "BelowUI Canvas Pool";
        m_CanvasComponents.Add(CanvasType.BelowUI, belowUICanvas);
        Canvas aboveUICanvas = CreateNewCanvas();
        aboveUICanvas.sortingOrder = 1;
        aboveUICanvas.name = "AboveUI Canvas Pool";
        m_CanvasComponents.Add(CanvasType.AboveUI, aboveUICanvas);
        SetCameraToTheCanvases();
        foreach (KeyValuePair<CanvasType, Canvas> keyValuePair in m_CanvasComponents)
        {
            var canvasScaler = keyValuePair.Value.gameObject.AddComponent<UnityEngine.UI.CanvasScaler>();
            canvasScaler.uiScaleMode = UnityEngine.UI.CanvasScaler.ScaleMode.ScaleWithScreenSize;
            // Expand scales by the smaller ratio: on 1600x900 that is min(2, 1.5) = 1.5.
            canvasScaler.referenceResolution = CANVAS_REFERENCE_RESOLUTION;
            canvasScaler.screenMatchMode = UnityEngine.UI.CanvasScaler.ScreenMatchMode.Expand;
        }
    }

    private Canvas CreateNewCanvas()
    {
        Canvas newCanvas = new GameObject().AddComponent<Canvas>();
        newCanvas.renderMode = RenderMode.ScreenSpaceOverlay;
        newCanvas.transform.SetParent(transform);
        return newCanvas;
    }

    private void SetCameraToTheCanvases()
    {
        foreach (KeyValuePair<CanvasType, Canvas> keyValuePair in m_CanvasComponents)
        {
            // A camera destroyed by a scene unload compares equal to null, so it gets replaced.
            if(keyValuePair.Value != null && keyValuePair.Value.worldCamera == null) 
                keyValuePair.Value.worldCamera = Camera.main;
        }
    }

    private static readonly Vector2 CANVAS_REFERENCE_RESOLUTION = new Vector2(800, 600);
    
    public static ObjectPool GetPool(PooledObject prefab)
    {
        // Only in the editor is an existing pool with the same name looked up and reused.
        if (Application.isEditor)
        {
            var pooledObject = GameObject.Find(prefab.name + " Pool");
            if (pooledObject)
            {
                var objectPool = pooledObject.GetComponent<ObjectPool>();
                if (objectPool)
                    return objectPool;
            }
        }
        
        var poolObj = new GameObject(prefab.name + " Pool");
        // Keeps the pool, its canvases and its pooled objects across scene loads.
        DontDestroyOnLoad(poolObj);
        // AddComponent runs Awake immediately, before prefab is assigned, so Awake must not use
        // prefab.
        var pool = poolObj.AddComponent<ObjectPool>();
        pool.prefab = prefab;
        return pool;
    }
    private void Awake()
    {
        // We add this while awake because the first scene load has already happened because dontdestroyonload was called on our object. But we can now
        // capture new scene loads.
        SceneManager.sceneLoaded += OnSceneLoaded;
        AddCanvasComponents();
    }

    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        SetCameraToTheCanvases();
    }
}
