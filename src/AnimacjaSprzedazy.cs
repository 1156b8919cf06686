using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using TMPro;

public class AnimacjaSprzedazy : MonoBehaviour
{
    Vector3 anchoredPosition;

    /// <summary>
    /// Maps this object's world position to a UI position scaled by the screen aspect ratio, with
    /// 1.5 as the reference. At ratio 1.5, x from -7.7 to 7.7 maps to -120 to 890, and y 5 maps to
    /// 628 while y -5 maps to 28.
    /// </summary>
    public Vector3 AnchoredPosition()
    {
        anchoredPosition = gameObject.transform.position;
        float ratio = (float)Screen.width / (float)Screen.height;
        float refratio = ratio / (1.5f);

        float diffRatio = -7.7f * refratio;
        float xVal = anchoredPosition.x - diffRatio;
        float ScreenWidthMax = xVal / Mathf.Abs(diffRatio + diffRatio);

        float yVal = Mathf.Abs(anchoredPosition.y - 5) / (10f);
        yVal = 1f - yVal;

        // Each 0.2779 of aspect ratio above 1.5 widens the x range by 165.
        float diffRatioV = ratio - 1.5f;
        diffRatioV /= 0.2779f;

        return new Vector3(-120 + (1010 - 120 + diffRatioV * 165f) * ScreenWidthMax, 28 + (628 - 28) * yVal, 0);
    }

    public IEnumerator RozpocznijAnimacje(string text)
    {
        TextMeshProUGUI textUI = transform.GetChild(0).GetChild(0).GetComponent<TextMeshProUGUI>();
        textUI.text = text;
        textUI.color = new Color(textUI.color.r, textUI.color.g, textUI.color.b, 1f);

        // Starts ten overlapping "bankot" animations, one every 1/20 second, each from the
        // object's current position.
        for (int i = 0; i < 10; i++)
        {
            StartCoroutine(CodzienneLogowanie.A.Animacja("bankot", AnchoredPosition(), 1, false, 10, false, true));
            yield return new WaitForSeconds(1f / 20f);
        }
        yield return new WaitForSeconds(1f);
        // Drops alpha by 0.1 each frame, so the fade lasts about ten frames.
        for (float i = 1; i >= 0; i -= 1f / 10f)
        {
            textUI.color = new Color(textUI.color.r, textUI.color.g, textUI.color.b, i);
            yield return null;
        }
        textUI.text = string.Empty;
    }

    private IEnumerator Przenies(RectTransform rt, Vector3 destination, Vector3 source, Image image)
    {
        float t = 0f;
        float alpha = 1f;
        while (t < 1)
        {
            // t advances by deltaTime divided by the distance, so the move takes about that many
            // seconds.
            t = t + Time.deltaTime / Vector3.Distance(source, destination);
            rt.anchoredPosition = Vector3.Lerp(destination, source, t);
            // Past halfway, alpha falls twice as fast so it reaches about zero as t reaches 1.
            if (t > 0.5f)
            {
                alpha = alpha - Time.deltaTime / Vector3.Distance(source, destination) * 2f;
                image.color = new Color(1f, 1f, 1f, alpha);
            }
            yield return null;
        }
        Destroy(rt.gameObject);
    }
}
