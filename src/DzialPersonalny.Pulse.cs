/*
 * Coroutine that flashes an image white: alpha climbs by 0.1 per frame from 0 until it reaches 1,
 * then drops back toward 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class DzialPersonalny : MonoBehaviour
{
    private IEnumerator PulsacjaG(Image B)
    {
        float A = 0f;
        while (A < 1f)
        {
            B.color = new Color(1f, 1f, 1f, A);
            A += 0.1f;
            yield return null;
        }
        float AB = 1f;
        while (AB >= 0f)
        {
            B.color = new Color(1f, 1f, 1f, AB);
            AB -= 0.1f;
            yield return null;
        }
        yield break;
    }
}
