/*
 * Fills in and activates a panel with the icon and localized bonus text of a Roe or Kite powerup,
 * then logs analytics. A flag ignores repeated Show calls until Close clears it.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class PowerupInfoPanel : MonoBehaviour
{
	public Image currentIcon;
	public TextMeshProUGUI bonus;
	public Button doubleButton;
	public TextMeshProUGUI doubleButtonText;
	public Button noDoubleButton;
	public TextMeshProUGUI noDoubleButtonText;

	bool isShowed; //used to stop doble panels

	void OnDisable ()
	{
		// Disabling the panel destroys its whole object, so a hidden panel cannot be re-enabled.
		Destroy (gameObject);
	}

	public void Close ()
	{
		isShowed = false;
	}

	public void Show (RoePowerup _powerup)
	{
		if (isShowed) {
			return;
		}
		isShowed = true;

		currentIcon.sprite = _powerup.icon;
		bonus.text = LocalizationManager.GetTextTranslation (_powerup.bonusDescription);

		// The panel is filled in before it is activated.
		gameObject.SetActive (true);
		AnalyticsEvents.EventsManagerMethods.OnPowerUpPanelWasShown ();
	}

	public void Show (KitePowerup _powerup)
	{
		if (isShowed) {
			return;
		}
		isShowed = true;

		currentIcon.sprite = _powerup.icon;
		bonus.text = LocalizationManager.GetTextTranslation (_powerup.bonusDescription);

		gameObject.SetActive (true);
		AnalyticsEvents.EventsManagerMethods.OnPowerUpPanelWasShown ();
	}
}
