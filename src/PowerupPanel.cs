/*
 * Fills a panel from a kite or roe powerup, setting its icon and translated name, then shows the
 * panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class PowerupPanel : MonoBehaviour
{

    public Image image;
    public List<Sprite> sprites;
    public Text description;

    public void Show(KitePowerup kitePowerup)
    {
        image.sprite = kitePowerup.icon;
        // The powerup name serves as the localization term.
        description.text = LocalizationManager.GetTextTranslation(kitePowerup.powerupName);
        gameObject.SetActive(true);
    }

    public void Show(RoePowerup roePowerup)
    {
        image.sprite = roePowerup.icon;
        description.text = LocalizationManager.GetTextTranslation(roePowerup.powerupName);
        gameObject.SetActive(true);
    }
}
