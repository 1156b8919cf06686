/*
 * Pooled UI element that shows a given currency sprite on the Image that RequireComponent
 * guarantees on this GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class CurrencyAnimationImage : PooledObject
{
    private Image currencyImage;

    public Image CurrencyImage
    {
        get
        {
            // Found on first access and then cached, so later SetSprite calls skip the
            // GetComponent lookup.
            if (currencyImage == null)
            {
                currencyImage = GetComponent<Image>();
            }
            return currencyImage;
        }
        private set
        {
            currencyImage = value;
        }
    }

    public void SetSprite(Sprite sprite)
    {
        CurrencyImage.sprite = sprite;
    }

    public override void ResetObject()
    {
        base.ResetObject();
    }
}
