/*
 * ShowAllCarsPanel asks PanelManager to open the list and passes OnAllCarsPanelOpen to fill it.
 * OnAllCarsPanelOpen fills one row per car and keeps the slider and text of the car in
 * development. Scientists later drives these through UpdateDevelopment. A row's Upgrades button
 * opens ShowUpgradesOfCarPanel, where UpgradeOfCarValue builds each upgrade row. A bought upgrade
 * refreshes that panel.
 */
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The cars: one row for each model with its prices and state, the development by the scientists, and the upgrades
/// of a developed car (its value, its project and its construction time), each level paid in money.
/// </summary>
public partial class ProductionPanel : Singleton<ProductionPanel>
{
	/// <summary>
	/// Applies one bought upgrade level to the given car.
	/// </summary>
	public delegate void AddLevelDelegate(CarInformation car);

	[HideInInspector]
	public TextMeshProUGUI pointsAdded;
	[HideInInspector]
	public CanvasGroup pointsAddingAnimation;

	/// <summary>
	/// Null unless some car is in development in the open list, so UpdateDevelopment writes nothing
	/// otherwise.
	/// </summary>
	private Slider developmentProgress;
	private TextMeshProUGUI developmentPoints;

	private sealed partial class oo
	{
		public CarInformation A;
		public ProductionPanel B;
	}

	public void ShowAllCarsPanel(bool playSound)
	{
		// The callback after OnAllCarsPanelOpen closes the panel and shows it again without sound,
		// so every row is rebuilt.
		Singleton<PanelManager>.Instance.ShowPanel(gameObject, "Samochody", Background.Large, Panel.AllCars, playSound, Direction.Left, OnAllCarsPanelOpen, g =>
		{
			Singleton<PanelManager>.Instance.TryToClosePanel(Panel.AllCars);
			ShowAllCarsPanel(false);
		}, null, null, null, false, false);
		Singleton<Tutorial>.Instance.TryToShow(TutorialStep.Production, null, 0f);
	}

	private void OnAllCarsPanelOpen(GameObject panel)
	{
		// Cleared so a slider from an earlier opening is not written when no car is in development
		// now.
		developmentProgress = null;
		foreach (CarInformation car in Singleton<Production>.Instance.cars)
		{
			// Each Upgrades click handler keeps the car of its own row.
			CarInformation carOfRow = car;
			// Rows are found by the car's id under Mask/Content; a car without a row makes the
			// next line throw.
			Transform row = panel.transform.Find("Mask/Content/" + car.id);
			row.Find("Name").GetComponent<TextMeshProUGUI>().text = Singleton<Production>.Instance.GetHumanizedCarType(car);
			row.Find("Price").GetComponent<TextMeshProUGUI>().text = GetCarPrice(car);
			row.Find("State").GetComponent<TextMeshProUGUI>().text = LocalizationManager.GetTextTranslation(car.carStatus.ToString());
			Button upgrades = row.Find("Upgrades").GetComponent<Button>();
			upgrades.gameObject.SetActive(car.carStatus == CarStatus.Developed);
			upgrades.onClick.AddListener(() =>
			{
				Singleton<PanelManager>.Instance.TryToClosePanel(Panel.AllCars);
				ShowUpgradesOfCarPanel(carOfRow);
			});
			GameObject development = row.Find("Development").gameObject;
			development.SetActive(car.carStatus == CarStatus.DevelopmentInProgress);
			// With several cars in development, the last one in the list keeps the slider.
			if (car.carStatus == CarStatus.DevelopmentInProgress)
			{
				developmentProgress = development.transform.Find("Progress").GetComponent<Slider>();
				developmentPoints = development.transform.Find("Points").GetComponent<TextMeshProUGUI>();
			}
		}
		panel.transform.Find("Scientists").GetComponent<Button>().onClick.AddListener(() =>
		{
			Singleton<PanelManager>.Instance.TryToClosePanel(Panel.AllCars);
			Singleton<ScientistsPanel>.Instance.ShowPanel();
		});
		pointsAdded = panel.transform.Find("Points added").GetComponent<TextMeshProUGUI>();
		pointsAddingAnimation = pointsAdded.GetComponent<CanvasGroup>();
		// Runs last, once the development slider and text point at the freshly built row.
		Singleton<Scientists>.Instance.UpdateProgressInProductionPanel();
	}

	/// <summary>
	/// Progress of the car the scientists develop, shown in its row while the panel is open.
	/// </summary>
	public void UpdateDevelopment(float value, string text)
	{
		// Both fields are set together, so checking the slider covers the text too.
		if (developmentProgress != null)
		{
			developmentProgress.value = value;
			developmentPoints.text = text;
		}
	}

	public void ShowUpgradesOfCarPanel(CarInformation car)
	{
		oo closure = new oo { A = car, B = this };
		Singleton<PanelManager>.Instance.ShowPanel(gameObject, "Ulepszenia samochodu", Background.Large, Panel.UpgradesOfCar, false, Direction.Left, g =>
		{
			closure.__BB_OBFUSCATOR_AAAABB(g);
			// The car's price range is written each time this fill callback runs.
			g.transform.Find("Car price").GetComponent<TextMeshProUGUI>().text = GetCarPrice(car);
		}, closure.bjd, null, null, null, false, false);
	}

	/// <summary>
	/// One upgrade row: its level and the price of the next one. Too little money refuses the upgrade.
	/// </summary>
	public void UpgradeOfCarValue(GameObject row, int level, string title, string description, long price, AddLevelDelegate addLevel)
	{
		row.transform.Find("Title").GetComponent<TextMeshProUGUI>().text = LocalizationManager.GetTextTranslation(title);
		row.transform.Find("Description").GetComponent<TextMeshProUGUI>().text = LocalizationManager.GetTextTranslation(description);
		row.transform.Find("Level").GetComponent<TextMeshProUGUI>().text = LocalizationManager.GetTextTranslation("Poziom") + " " + level;
		Button upgrade = row.transform.Find("Upgrade").GetComponent<Button>();
		upgrade.transform.Find("Text").GetComponent<TextMeshProUGUI>().text = DisplayedAmount.GetDisplayedAmount(price) + " " + Sprites.moneySprite;
		// The PayButton greys the button out while money is short. The click handler still checks
		// the money itself.
		upgrade.gameObject.AddComponent<PayButton>().SetTypeAndPrice(PayButtonType.Money, price);
		upgrade.onClick.AddListener(() =>
		{
			if (!Player.HasEnoughMoney((ulong)price))
			{
				return;
			}
			// The level goes to Production's selected car at click time, not to a car passed in
			// here.
			CarInformation car = Singleton<Production>.Instance.selectedCar;
			addLevel(car);
			// The level is added before the money is taken. Both happen only after the money
			// check.
			Player.SubtractMoney(price);
			// Reports the level just bought, one above the level shown.
			AnalyticsEvents.EventsManagerMethods.OnUpgradeOfCarWasBought(level + 1);
			// The refresh rebuilds the rows, so they show the new level and the next price.
			Singleton<PanelManager>.Instance.TryToRefreshPanel(Panel.UpgradesOfCar);
		});
	}

	private string GetCarPrice(CarInformation car)
	{
		// Shows as "min - max" followed by the money sprite.
		return DisplayedAmount.GetDisplayedAmount(car.MinPrice()) + " - " + DisplayedAmount.GetDisplayedAmount(car.MaxPrice()) + " " + Sprites.moneySprite;
	}
}
