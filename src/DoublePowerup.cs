/*
 * Offers the player a choice between a powerup's normal duration and double that duration after an
 * ad, shown as a panel through PanelManager. The setup callback fills the panel from a Roe or Kite
 * powerup and wires both buttons. The ad path sets shouldDoubleDuration before closing, and the
 * powerup's OnPowerupClick is handed to PanelManager as a further callback.
 */
using UnityEngine;

public class DoublePowerup : Singleton<DoublePowerup>
{
    /// <summary>
    /// Set to true only by DoubleAndClosePanel; nothing here resets it.
    /// </summary>
    [HideInInspector] public bool shouldDoubleDuration = false;

    public const int multiplier = 2;

    public void ShowPanel(DefaultPowerup powerup)
    {
        PanelManager.Instance.ShowPanel(gameObject, "", Background.SmallToMediumRectangular, Panel.DoublePowerup, true, Direction.Bottom,
            gameObject =>
            {
                PowerupInfoPanel powerupInfpPanel = gameObject.GetComponent<PowerupInfoPanel>();
                // Stays 0 for powerups that are neither Roe nor Kite, so both buttons then read
                // "0s".
                int duration = 0;

                if (powerup is RoePowerup)
                {
                    powerupInfpPanel.Show(powerup as RoePowerup);
                    duration = (powerup as RoePowerup).duration;
                }
                else if (powerup is KitePowerup)
                {
                    powerupInfpPanel.Show(powerup as KitePowerup);
                    duration = (powerup as KitePowerup).duration;
                }

                powerupInfpPanel.doubleButton.onClick.AddListener(() =>
                {
                    // Doubling happens only through the callback that ShowAd is given.
                    Ads.Instance.ShowAd(() => DoubleAndClosePanel(), true);
                });

                // For a 15-second powerup, this label reads "30s" followed by the ad sprite.
                powerupInfpPanel.doubleButtonText.text = (duration * multiplier) + "s " + Sprites.advertisementSprite;

                powerupInfpPanel.noDoubleButton.onClick.AddListener(() => ClosePanel());

                powerupInfpPanel.noDoubleButtonText.text = duration + "s";
            },
            null,
            null,
            null,
            () => powerup.OnPowerupClick(),
            false,
            false,
            false,
            true);
    }

    void ClosePanel() => PanelManager.Instance.TryToClosePanel(Panel.DoublePowerup);

    void DoubleAndClosePanel()
    {
        // The flag is set before the close request, so anything that runs during the close already
        // sees it.
        shouldDoubleDuration = true;
        PanelManager.Instance.TryToClosePanel(Panel.DoublePowerup);
    }
}
