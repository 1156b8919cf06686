/*
 * Pulses a UI Text's maximum best-fit font size between 34 and 50, two points per frame, for a set
 * count, then removes this component.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class PulsowanieTekst : MonoBehaviour
{
    private int ile_razy_ma_mrygac;
    private bool zmniejszaj;
    private Text tekst;

    void Start()
    {
        if (tekst == null) { tekst = gameObject.GetComponent<Text>(); }
    }

    /// <summary>
    /// Call before the first Update, because the count starts at zero and a zero count destroys the
    /// component.
    /// </summary>
    public void RozpocznijPulsowanieWaluta(int ile_mrugniec)
    {
        ile_razy_ma_mrygac = ile_mrugniec;
        zmniejszaj = false;
        if (tekst != null) { tekst.resizeTextMaxSize = 34; }
    }
    void Update()
    {
        if (ile_razy_ma_mrygac > 0)
        {
            if (!zmniejszaj)
            {
                tekst.resizeTextMaxSize += 2;
            }
            else
            {
                tekst.resizeTextMaxSize -= 2;
            }
            // Each bound reached uses one count, so 2 gives one swell: 34 up to 50 in eight
            // frames, then back.
            if (tekst.resizeTextMaxSize >= 50)
            {
                ile_razy_ma_mrygac--;
                zmniejszaj = true;
            }
            else if (tekst.resizeTextMaxSize <= 34)
            {
                ile_razy_ma_mrygac--;
                zmniejszaj = false;
            }
        }
        if(ile_razy_ma_mrygac == 0) { Destroy(this); }
    }
}
