/*
 * Multiplies this RectTransform's width once by CameraSettings.GetAspectRange, one frame after
 * Start, keeping its height.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(RectTransform))]
public class ChangeRectTransformSize : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(TryToChangeWidth());
    }

    IEnumerator TryToChangeWidth()
    {
        // Waits one frame before reading sizeDelta, so the first frame's value is scaled.
        yield return null;
        RectTransform rt = GetComponent<RectTransform>();
        float width = rt.sizeDelta.x * CameraSettings.GetAspectRange();
        rt.sizeDelta = new Vector2(width, rt.sizeDelta.y);
    }
}
