/*
 * Slides a UI panel in from off screen: a coroutine moves it 1200 units to one side, then eases it
 * back to x = 0 frame by frame, reached through a static instance.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class AnimacjaOkien : MonoBehaviour
{

    public BoxCollider2D A;
    public static AnimacjaOkien B;
    public Animator animator;

    void Start()
    {
        B = this;
    }

   
    public IEnumerator Okno(RectTransform w, bool zPrawej)
    {
        A.enabled = false;
        if (zPrawej)
        {
            w.anchoredPosition = new Vector2(1200, w.anchoredPosition.y);
        }
        else
        {
            w.anchoredPosition = new Vector2(-1200, w.anchoredPosition.y);
        }
        Vector2 p1 = w.anchoredPosition;
        Vector2 p2 = w.anchoredPosition + new Vector2(1200, 0);
        if (zPrawej)
        {
            p2 = w.anchoredPosition - new Vector2(1200, 0);
        }

        // t grows by 2.3 per second, so the slide takes about 0.43 s.
        for (float t = 0; t <= 1f; t += Time.deltaTime * 2.3f)
        {
            w.anchoredPosition = Vector2.Lerp(p1, p2, t);
            yield return null;
        }
        // The loop can end with t just below 1, so the exact end point is set here.
        w.anchoredPosition = p2;
    }
}
