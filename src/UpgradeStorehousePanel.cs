/*
 * Shows the cost, duration, capacity change and next sprite for raising a Storehouse to its next
 * level, and starts that upgrade. Start subscribes to the coinsAmountUpdated and building-price
 * bonus events so the button state and price stay current while the panel exists. The price is the
 * calculator's price for level + 1 scaled by the bonus multiplier. Upgrade pays that rounded
 * price, starts the upgrade and hides the panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UpgradeStorehousePanel : BasePanel
{
	public Storehouse Storehouse;

	public Text NazwaZadania;

	public Text Ilosc;

	public Text Cena;

	public Button UpgradeButton;

	public Image Obrazek;

	/// <summary>
	/// Multiplier for every price computed here; stays 1 until a bonus event sets it.
	/// </summary>
	private float cenaMnoznikBonus = 1f;

	private void checkCoinsAmount(long amount = -1L)
	{
		if (!base.gameObject.activeSelf)
		{
			return;
		}
		// -1 is a sentinel: calls without an argument compare against Gra.abs.A instead.
		if (amount == -1)
		{
			amount = Gra.abs.A;
		}
		// Convert.ToInt32 rounds, so a price of 200 * 0.9 = 180 enables the button once the amount
		// reaches 180.
		if (Convert.ToInt32(this.getUpgradePrice()) <= amount)
		{
			((Selectable)this.UpgradeButton).interactable = true;
		}
		else
		{
			((Selectable)this.UpgradeButton).interactable = false;
		}
	}

	private void onUpgradePriceBonusChanged(float newBonus)
	{
		this.cenaMnoznikBonus = newBonus;
		this.updateInfo();
	}

	private void Start()
	{
		EventManager.AddListener<long>("coinsAmountUpdated", checkCoinsAmount);
		EventManager.AddListener<float>("PowerupBonusesChanged:buildingsPrice", onUpgradePriceBonusChanged);
	}

	private float getUpgradePrice()
	{
		return UpgradeStatsCalculator.GetUpgradePrice(this.Storehouse.level + 1) * this.cenaMnoznikBonus;
	}

	private void updateInfo()
	{
		TimeSpan timeSpan = TimeSpan.FromSeconds(UpgradeStatsCalculator.GetUpgradeTimeSeconds(this.Storehouse.level + 1));
		// Picks the coarsest unit: 27 hours shows "[1d 3h 0m]", and under an hour only minutes,
		// with seconds dropped.
		if (timeSpan.Days > 0)
		{
			this.NazwaZadania.text = Tlumaczenia.instancja.Tlumaczenie("Czas modernizacji:") + $" [{timeSpan.Days}d {timeSpan.Hours}h {timeSpan.Minutes}m]";
		}
		else if (timeSpan.Hours > 0)
		{
			this.NazwaZadania.text = Tlumaczenia.instancja.Tlumaczenie("Czas modernizacji:") + $" [{timeSpan.Hours}h {timeSpan.Minutes}m]";
		}
		else
		{
			this.NazwaZadania.text = Tlumaczenia.instancja.Tlumaczenie("Czas modernizacji:") + $" [{timeSpan.Minutes}m]";
		}
		int num = Storehouse.capacity + Bonusy.B.DodajUlepszenieMagazynu() + Storehouse.GetAddedCapacity(Storehouse.level);
		// Shows the current capacity and the value after the upgrade, as "old => new".
		this.Ilosc.text = string.Concat(Storehouse.capacity + Bonusy.B.DodajUlepszenieMagazynu() + " => ", num);
		this.Cena.text = Gra.abs.Cena(Convert.ToInt32(this.getUpgradePrice())).ToString();
		this.Obrazek.sprite = Storehouse.appearance.GetNextBuildingSprite();
		this.checkCoinsAmount();
	}

	public void Upgrade()
	{
		Gra.abs.Pay(Convert.ToInt32(this.getUpgradePrice()), true);
		Storehouse.StartUpgrading();
		this.Hide();
		SoundManager.instance.PlayStandBuildingStarted();
		AnimacjaOkien.B.A.enabled = true;
	}

	public void Hide()
	{
		AnimacjaOkien.B.A.enabled = true;
		base.gameObject.SetActive(value: false);
	}

	public void Show()
	{
		this.updateInfo();
		if (!base.gameObject.activeSelf)
		{
			base.gameObject.SetActive(value: true);
		}
		Samouczek.Instance.WlaczSamouczek("W tym miejscu możesz modernizować swoje budynki. Dzięki temu będą stawać się lepsze.", 6);
		base.StartCoroutine(AnimacjaOkien.B.Okno(base.gameObject.transform.GetChild(1).GetComponent<RectTransform>(), zPrawej: false));
		// Checked again because the check inside updateInfo returns early while the panel was
		// still inactive.
		this.checkCoinsAmount();
	}
}
