using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PowerupPanel : MonoBehaviour
{

    public Image image;
    public List<Sprite> sprites;
    public Text description;

    /// <summary>
    /// Sets icon and translated name before activating, so the panel never shows stale content.
    /// </summary>
    public void Show(KitePowerup kitePowerup)
    {
        image.sprite = kitePowerup.powerupSprite;
        description.text = Tlumaczenia.instance.Tlumaczenie(kitePowerup.powerupName, null);
        gameObject.SetActive(true);
    }

    public void Show(RoePowerup roePowerup)
    {
        image.sprite = roePowerup.powerupSprite;
        description.text = Tlumaczenia.instance.Tlumaczenie(roePowerup.powerupName, null);
        gameObject.SetActive(true);
    }
}
