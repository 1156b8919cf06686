using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Passes itself as the type argument, so Singleton's generic members are typed as Map.
/// </summary>
public class Map : Singleton<Map> {
	/// <summary>
	/// The earnings the player must reach in this city before the factory can be sold: 3.5M, then half
	/// as much again for each city (the old FactoryBuyer's rule).
	/// </summary>
	public ulong GetMoneyRequired(int prestige) {
		ulong money = 3500000;
		for (int i = 0; i < prestige; i++) {
			money += money / 2;
		}
		return money;
	}

	public ulong GetMoneyRequired() {
		return GetMoneyRequired(Singleton<Player>.Instance.prestige);
	}

	public bool CanSellFactory() {
		return Singleton<Player>.Instance.earnedMoneyCurrentPrestige >= GetMoneyRequired();
	}

	public float GetProgress() {
		return Mathf.Clamp01((float)Singleton<Player>.Instance.earnedMoneyCurrentPrestige / GetMoneyRequired());
	}

	/// <summary>
	/// The share of the required money the buyer pays out, a fifth smaller for each city.
	/// </summary>
	double GetFraction() {
		double fraction = 1.5e-06;
		for (int i = 0; i < Singleton<Player>.Instance.prestige; i++) {
			fraction *= 0.8;
		}
		return fraction;
	}

	public float GetPercentOfIncreasePriceOfCars() {
		return (float)(GetMoneyRequired() * GetFraction());
	}

	public long GetCrystals() {
		return Convert.ToInt32(GetMoneyRequired() * GetFraction());
	}

	public long GetFans() {
		return GetCrystals() * 8;
	}

	/// <summary>
	/// Money to start the next city with, plus the quick upgrades' prestige money.
	/// </summary>
	public ulong GetStartMoney() {
		return Convert.ToUInt64(10000 + 10000 * (Singleton<Player>.Instance.prestige + 1) + Singleton<QuickUpgrades>.Instance.GetUpgrade(QuickUpgradeType.PrestigeMoney));
	}

	/// <summary>
	/// Sells the factory: the rewards of this city are paid, prestige rises and the line starts again
	/// in the next city.
	/// </summary>
	public void SellFactory() {
		if (!CanSellFactory()) {
			return;
		}
		ulong money = GetStartMoney();
		long crystals = GetCrystals();
		long fans = GetFans();
		float percent = GetPercentOfIncreasePriceOfCars();

		Singleton<PanelManager>.Instance.TryToClosePanel(Panel.PrestigeState);
		Singleton<Sounds>.Instance.PlaySound(SoundName.PrestigeAccepted);
		Player.AddPrestige();
		Singleton<Player>.Instance.OnPrestigeAdded(money, crystals, fans, percent);

		SceneManager.LoadScene(SharedData.SCENENAME_GAME);
		Singleton<Player>.Instance.Load();
	}
}
