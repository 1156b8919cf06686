using UnityEngine;

public class ZmienSkalePanelu : MonoBehaviour
{
    public bool A;
    float skala;
    public bool AB;
    public bool BB;
    public Vector3 AAB;

    void Start() // zmniejsza skale panelu dla ekranow 4:3 tak by rowniez dobrze wygladal na podobny telefonach, na ktorych skala sie nadcaguje przez skalowanie ekranu
    {
        // Matches only aspect ratios within 0.01 of 1.33, e.g. 1024x768 gives 1.3333; 16:9 (1.78)
        // is skipped, so nothing changes there.
        if (Mathf.Abs ((float)Screen.width / (float)Screen.height - 1.33f) < 0.01f)
        {
            RectTransform rect = GetComponent<RectTransform>();
            if (AB == false)
            {
                skala = 0.875f; // wielkosc skalowania
                rect.localScale = new Vector3(skala, skala, 1f);
                if (A == true) rect.localPosition += new Vector3(-10f, 0f);
            }
            else if (AB == true)
            {
                rect.localPosition += new Vector3(30f, -20f);

            }
            // Applied on top of either branch, after scale or fixed offsets.
            if (BB) rect.localPosition += AAB;
        }

    }
}
