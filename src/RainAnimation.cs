/*
 * Rains currency icons across a UI area from a singleton kept alive across scene loads. Play loads
 * a prefab from Resources named after the currency type, then StartRain sweeps columns from
 * xOffset to endXOffset, spawning one icon per column, while Stop clears the shared start flag
 * after the given seconds. Each icon falls in its own Move coroutine and is destroyed below
 * -height.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class RainAnimation : Singleton<RainAnimation> {
    private GameObject prefab;

    /// <summary>
    /// Shared by StartRain, Stop and Move: true while spawning; false lets the sweep finish its
    /// current row and makes falling icons accelerate.
    /// </summary>
    private new bool start = false;

    private float endXOffset;

    private const float rotationDuration = 2.5f;

    private const float crystalSpeedMultiplier = 4f;

    private readonly float angle = 360f;

    CurrencyAnimType type;

    private static bool isSceneAlreadyLoaded = false;

    private float delay
    {
        get
        {
            return type == CurrencyAnimType.Money ? 0.05f : 0.025f;
        }
    }

    private void Start()
    {
        // Only the first instance keeps its parent across scene loads; later copies destroy their
        // whole parent, so the static flag keeps a single rain object.
        if (!isSceneAlreadyLoaded)
        {
            DontDestroyOnLoad(this.transform.parent.gameObject);
            // With defaults and aspectDiffrence 0, xOffset becomes -500 + 150 = -350 and
            // endXOffset becomes 350 + 100 = 450.
            xOffset += offset * (1 - TransformWorldPositionToRectTransformPosition.Instance.aspectDiffrence);
            endXOffset = -xOffset + rainHorizontalWidth;
            isSceneAlreadyLoaded = true;
        }
        else
        {
            Destroy(this.transform.parent.gameObject);
        }
    }

    public void SetType(CurrencyAnimType type)
    {
        this.type = type;
        SetPrefab();
    }

    private void SetPrefab()
    {
        // The prefab must sit at a Resources path equal to the enum name.
        prefab = (GameObject)Resources.Load(type.ToString());
    }

    public void Play(CurrencyAnimType type, float time)
    {
        SetType(type);
        Play(time);
    }

    public void Play(float time)
    {
        
        if (prefab == null)
        {
            SetPrefab();
        }
        // Both coroutines share start, so if Play is called again during rain, the first Stop ends
        // both sweeps.
        StartCoroutine(StartRain());
        StartCoroutine(Stop(time));
    }

    [SerializeField] private float minSize = 2f, maxSize = 3f;

    [SerializeField] private float minSpawnTime = 75f;
    [SerializeField] private float maxSpawnTime = 85f;

    [SerializeField] private float height = 375f;
    [SerializeField] private float xOffset = -500f;
    [SerializeField] private float offset = 150f;
    [SerializeField] private float rainHorizontalWidth = 100f; 

    [SerializeField] private float scalingFactor = 1.25f;

    public IEnumerator Stop(float amount)
    {
        yield return new WaitForSeconds(amount);
        start = false;
    }

    private IEnumerator StartRain()
    {
        start = true;

        while (start)
        {
            var x = xOffset;

            // With the defaults above, the columns are -350, -250 and so on up to 350, giving
            // eight icons per row.
            while (x < endXOffset)
            {
                GameObject clone = Instantiate(prefab, transform);
                // Integer Random.Range excludes its upper bound, so the clone is placed among the
                // earlier siblings rather than last.
                clone.transform.SetSiblingIndex(UnityEngine.Random.Range(0, transform.childCount - 1));

                RectTransform rectTransform = clone.GetComponent<RectTransform>();
                rectTransform.anchoredPosition = new Vector2(x, height);
                if (type == CurrencyAnimType.Crystals)
                {
                    rectTransform.Rotate(new Vector3(0, 0, UnityEngine.Random.Range(0, angle)));
                    rectTransform.DORotate(new Vector3(0, 0, UnityEngine.Random.Range(0, angle)), rotationDuration).SetLoops(-1, LoopType.Incremental);
                }
                float scale = UnityEngine.Random.Range(minSize, maxSize);
                rectTransform.localScale = new Vector3(scale, scale, 1);
                // Crystals fall four times faster, so a speed of 75–85 units per second becomes
                // 300–340.
                StartCoroutine(Move(rectTransform, UnityEngine.Random.Range(minSpawnTime, maxSpawnTime) * (type == CurrencyAnimType.Crystals ? crystalSpeedMultiplier : 1)));
                yield return new WaitForSeconds(delay);
                x += rainHorizontalWidth;
            }
        }
    }

    private IEnumerator Move(RectTransform rectTransform, float speed)
    {
        while (rectTransform.anchoredPosition.y > -height)
        {
            rectTransform.anchoredPosition -= new Vector2(0, Time.deltaTime * speed);

            // After Stop, speed grows by scalingFactor every frame, so the remaining icons speed
            // off screen.
            if(!start)
                speed += scalingFactor;

            yield return null;
        }
        Destroy(rectTransform.gameObject);
    }
}
