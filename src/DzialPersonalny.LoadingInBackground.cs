/*
 * Two coroutines for the staff panel: one opens and closes it once under a transparent CanvasGroup
 * so setup happens unseen, the other spreads four rect transforms apart over twenty frames.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class DzialPersonalny : MonoBehaviour
{
    //wstepne wczytanie dzialu w tle, niewidoczne dla gracza
    public IEnumerator WczytajDzialPersonalnyWTle()
    {
        yield return new WaitForSeconds(0.5f);
        if (Gra.abs.abt != "")
        {
            yield return new WaitForSeconds(1f);
            // Alpha 0 on the parent hides the whole panel, and blocksRaycasts false lets clicks
            // pass through while it is open.
            CanvasGroup grupa = this.BBB.gameObject.transform.parent.gameObject.AddComponent<CanvasGroup>();
            grupa.alpha = 0f;
            grupa.blocksRaycasts = false;
            Gra.abs.WczytajKomponentDlaWszystkichChild(grupa.gameObject);
            this.WlaczDzialPersonalny();
            yield return new WaitForSeconds(0.5f);
            Destroy(grupa);
            this.ZamknijDzialPersonalny();
        }
    }

    private IEnumerator slideAllDpt(ScrollRect scrollRect)
    {
        if (BABAAB == false)
        {
            // The flag stays set until the last frame, so a second call does nothing in the
            // meantime.
            BABAAB = true;
            for (int q = 0; q < 4; q++)
            {
                ABBAAB[q].anchoredPosition = new Vector3(0f, -118.5f, 0f);
            }
            for (int w = 0; w < 20; w++)
            {
                // Each frame adds a twentieth, so after 20 frames items 0 and 2 sit 1.5×BBBAAB
                // above and below the start, and items 1 and 3 sit 0.5×BBBAAB.
                ABBAAB[0].localPosition += new Vector3(0, (BBBAAB * 1.5f) / 20, 0f);
                ABBAAB[1].localPosition += new Vector3(0, (BBBAAB * 0.5f) / 20, 0f);
                ABBAAB[2].localPosition -= new Vector3(0, (BBBAAB * 1.5f) / 20, 0f);
                ABBAAB[3].localPosition -= new Vector3(0, (BBBAAB * 0.5f) / 20, 0f);
                yield return null;
            }
            BABAAB = false;
        }
    }
}
