/*
 * Builds the city map panel for the prestige screen. ShowPanel hands SetPanel to PanelManager as a
 * callback. That callback clones row prefabs from the panel's PrestigeStatePanelUI: one row for
 * each city already left, one for the current city with Map's progress, rewards and sell button,
 * and one for the locked next city.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class MapPanel : Singleton<MapPanel> {
	public void ShowPanel() {
		Singleton<PanelManager>.Instance.ShowPanel(gameObject, "Mapa", Background.Large, Panel.PrestigeState, true, Direction.Left, SetPanel, null, null, null, null, false, false);
	}

	/// <summary>
	/// The cities so far: those left behind, the one the factory stands in (with the offer for it)
	/// and the next one, still locked.
	/// </summary>
	void SetPanel(GameObject panel) {
		PrestigeStatePanelUI ui = panel.GetComponent<PrestigeStatePanelUI>();
		int prestige = Singleton<Player>.Instance.prestige;
		// With prestige 2, cities 1 and 2 appear as unlocked, city 3 is current and city 4 is
		// locked.
		for (int i = 0; i < prestige; i++) {
			UnlockedCityUI unlocked = Instantiate(ui.unlockedCityUIPrefab, ui.unlockedCityUIPrefab.transform.parent);
			unlocked.cityName.text = GetCityName(i);
		}

		UnlockingCityUI unlocking = Instantiate(ui.unlockingCityUIPrefab, ui.unlockingCityUIPrefab.transform.parent);
		unlocking.cityName.text = GetCityName(prestige);
		unlocking.progress.value = Singleton<Map>.Instance.GetProgress();
		unlocking.progressText.text = DisplayedAmount.GetDisplayedAmount(Singleton<Player>.Instance.earnedMoneyCurrentPrestige) + " / " + DisplayedAmount.GetDisplayedAmount(Singleton<Map>.Instance.GetMoneyRequired()) + " " + Sprites.moneySprite;
		unlocking.crystals.text = Singleton<Map>.Instance.GetCrystals() + " " + Sprites.crystalsSprite;
		unlocking.bonusSellingCars.text = "+" + Singleton<Map>.Instance.GetPercentOfIncreasePriceOfCars().ToString("0.00") + "%";
		unlocking.bonusDevelopingCars.text = LocalizationManager.GetTextTranslation("możliwość zbadania nowych samochodów");
		// The button can be clicked only once the earnings reach the requirement. SellFactory
		// checks the same condition again before selling.
		unlocking.sellFactory.interactable = Singleton<Map>.Instance.CanSellFactory();
		unlocking.sellFactory.onClick.AddListener(() => {
			AnalyticsEvents.EventsManagerMethods.OnPrestigeButtonWasPressed();
			Singleton<Map>.Instance.SellFactory();
		});

		LockedCityUI locked = Instantiate(ui.lockedCityUIPrefab, ui.lockedCityUIPrefab.transform.parent);
		locked.cityName.text = GetCityName(prestige + 1);
		// The locked row shows the next city's requirement, 1.5 times the current one: 3,500,000
		// at prestige 0 becomes 5,250,000 at prestige 1.
		locked.moneyRequired.text = DisplayedAmount.GetDisplayedAmount(Singleton<Map>.Instance.GetMoneyRequired(prestige + 1)) + " " + Sprites.moneySprite;

		// The templates are disabled only after all clones exist, because Instantiate copies the
		// active state and cloning a disabled template would give hidden rows.
		ui.DisablePrefabs();
	}

	string GetCityName(int city) {
		// City indexes start at 0 but are shown from 1, so index 0 displays as the translated word
		// followed by 1.
		return LocalizationManager.GetTextTranslation("Miasto") + " " + (city + 1);
	}
}
