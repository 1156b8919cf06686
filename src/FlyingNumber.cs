/*
 * Shows a floating amount label: an Initialize call sets its color, icon and text, activates it
 * and starts motion. Each frame it then drifts upward while fading the text, outline and icon, and
 * destroys its GameObject once the text is fully transparent.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class FlyingNumber : MonoBehaviour
{
    public GameObject back;
    public Image cointImage;
    public List<Sprite> gameObjectSprites;
    public Text amount;

    private bool shouldBeMoving;
    private Outline outline;

    private void Start()
    {
        outline = amount.GetComponent<Outline>();
    }

    private Color fanColor = new Color(0, 0, 0);
    private Color goldColor = new Color(1.0f, 0.68f, 0.0f);
    private Color crystalColor = new Color(0.0f, 0.68f, 1.0f);

    private float flyForce = 1.0f;

    public void InitializeGold(long am)
    {
        _initialize(am, goldColor, 0);
    }

    public void InitializeCrystal(long am)
    {
        _initialize(am, crystalColor, 1);
    }

    public void InitializeFans(long am)
    {
        _initialize(am, fanColor, 2);
    }

    void Update()
    {
        if (this.shouldBeMoving == false)
        {
            return;
        }

        this.transform.position += Vector3.up * Time.deltaTime * flyForce;
        Color c1 = amount.color;
        Color c2 = outline.effectColor;
        Color c3 = cointImage.color;

        // At flyForce 1, alpha drops 0.85 per second, so starting from alpha 1 the label lasts
        // about 1.18 seconds.
        float change = Time.deltaTime * flyForce * .85f;
        c1.a -= change;
        c2.a -= change;
        c3.a -= change;

        amount.color = c1;
        outline.effectColor = c2;
        cointImage.color = c3;

        if (c1.a <= 0.0f)
        {
            this.shouldBeMoving = false;
            this.selfDestroy();
        }
    }


    private void _initialize(long am, Color color, int sprite)
    {
        amount.color = color;
        // Sprite indices are 0 for gold, 1 for crystal and 2 for fans, so the list needs at least
        // three entries.
        cointImage.sprite = this.gameObjectSprites[sprite];
        this.amount.text = FormatNumber(am);
        this.gameObject.SetActive(true);
        this.shouldBeMoving = true;
    }
    public static string FormatNumber(long value)
    {
        if (value >= 10000000)
        {
            // Integer division truncates before rounding, so 12,900,000 shows as 12M and 5,999
            // shows as 5K; values up to 9,999,999 stay in K, such as 9999K.
            value = Mathf.RoundToInt(value / 1000000);
            return value + "M";
        }
        if (value >= 5000)
        {
            value = Mathf.RoundToInt(value / 1000);
            return value + "K";
        }
        return value.ToString();
    }

    private void selfDestroy()
    {
        Destroy(this.gameObject);
    }
}
