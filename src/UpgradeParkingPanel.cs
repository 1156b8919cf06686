/*
 * Shows a parking upgrade window with the next level's upgrade time, spot count before and after,
 * price and sprite, and enables the buy button when that price is at most Gra.abs.A. Start
 * subscribes to coin-amount and price-bonus events, and the bonus lands in upgradeCost, which
 * getUpgradePrice applies for updateInfo, checkGoldAmount and Upgrade. Show refreshes the info
 * before opening the window, and Upgrade pays, starts the upgrade and hides it.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

public class UpgradeParkingPanel : BasePanel
{
	/// <summary>
	/// Multiplier on the base price, starting at 1, replaced by each buildingsPrice bonus event.
	/// </summary>
	private float upgradeCost = 1;
	public Parking parking;
	public Text time;
	public Text value;
	public Text cost;
	public Button buyButton;
	public Image icon;

	private void Start()
	{
		EventManager.AddListener<long>("coinsAmountUpdated", checkGoldAmount);
		EventManager.AddListener<float>("PowerupBonusesChanged:buildingsPrice", onUpgradePriceBonusChanged);
	}

	private void onUpgradePriceBonusChanged(float newValue)
	{
		upgradeCost = newValue;

		updateInfo ();
	}

	/**
	 * Updates all displayed info
	 **/
	private void updateInfo()
	{
		// Level + 1 because time and price describe the next level. Example: 90061 seconds gives
		// "1d 1h 1m", while under a minute shows "0m".
		TimeSpan time = TimeSpan.FromSeconds(UpgradeStatsCalculator.GetUpgradeTimeSeconds(this.parking.level + 1));
		if (time.Days > 0){
			this.time.text = Tlumaczenia.instancja.Tlumaczenie("Czas modernizacji:", null) + " [" + time.Days + "d " + time.Hours + "h " + time.Minutes + "m]";
		}else if (time.Hours > 0){
			this.time.text = Tlumaczenia.instancja.Tlumaczenie("Czas modernizacji:", null) + " [" + time.Hours + "h " + time.Minutes + "m]";
		}else{
			this.time.text = Tlumaczenia.instancja.Tlumaczenie("Czas modernizacji:", null) + " [" + time.Minutes + "m]";
		}
		int valueAfter = this.parking.parkingSpotsNumber + this.parking.spotsAddedAfterEachUpgrade;
		this.value.text =  this.parking.parkingSpotsNumber + " => " + valueAfter;
		this.cost.text = Gra.abs.Cena(Convert.ToInt32(getUpgradePrice())).ToString();
		this.icon.sprite = Singleton<Parking>.Instance.appearance.GetNextBuildingSprite();

		checkGoldAmount();
	}

	/// <summary>
	/// The default of -1 lets updateInfo and Show call this without an amount, since the passed
	/// value is ignored and Gra.abs.A is compared instead.
	/// </summary>
	private void checkGoldAmount(long goldAmount = -1)
	{
		//don't check if this window is not visible
		if (!this.gameObject.activeSelf)
		{
			return;
		}

		// Convert.ToInt32 rounds to the nearest integer, halves to even, so 100.5 becomes 100.
		int price = Convert.ToInt32(getUpgradePrice());
		this.buyButton.interactable = price <= Gra.abs.A;
	}

	public void Show()
	{
		updateInfo();

		if (!this.gameObject.activeSelf)
		{
			this.gameObject.SetActive(true);
		}
		Samouczek.Instance.WlaczSamouczek("W tym miejscu możesz modernizować swoje budynki. Dzięki temu będą stawać się lepsze.",6);
		this.StartCoroutine(AnimacjaOkien.B.Okno(this.gameObject.transform.GetChild(1).GetComponent<RectTransform>(), false));
		// updateInfo ran while the window could still be inactive, so its check may have been
		// skipped and is repeated here.
		checkGoldAmount();
	}

	public void Hide()
	{
		AnimacjaOkien.B.A.enabled = true;
		this.gameObject.SetActive(false);
	}

	private float getUpgradePrice()
	{
		// Example: a base price of 200 with a bonus of 0.5 gives 100.
		return UpgradeStatsCalculator.GetUpgradePrice(this.parking.level + 1) * upgradeCost;
	}

	/**
	 * Pays for and starts the parking upgrade
	 **/
	public void Upgrade()
	{
		int price = Convert.ToInt32(getUpgradePrice());

		Gra.abs.Pay(price, true);

		Singleton<Parking>.Instance.StartUpgrading();
		Hide();
		SoundManager.instance.PlayStandBuildingStarted();
		AnimacjaOkien.B.A.enabled = true;
	}

}
