/*
 * Fills an upgrade window for one stand and keeps its upgrade button in step with the coin
 * balance. ShowStandUpgradePanel writes the current and next stats, the production time, the
 * upgrade time and the price into the text fields, stores the stand number, activates the panel
 * and then checks coins. While the panel is enabled, it listens for "coinsAmountUpdated" and
 * re-runs the coin check. Upgrade looks the stand up again by the stored number, so it relies on
 * ShowStandUpgradePanel having run first.
 */
using System;
using System.Runtime.CompilerServices;

using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UpgradeStandPanel : BasePanel
{
	/// <summary>
	/// Set in Awake, so it refers to the most recently awakened panel.
	/// </summary>
	public static UpgradeStandPanel A;

	public Button B;

	public Text AB;

	public Text BB;

	public Text AAB;

	public Text BAB;

	public Text ABB;

	public Text BBB;

	public Text AAAB;

	public Image BAAB;

	/// <summary>
	/// Only the number is kept; the stand is fetched again through ProductionController on each
	/// coin check and on upgrade.
	/// </summary>
	private int standNumber;

	private void Awake()
	{
		UpgradeStandPanel.A = this;
	}

	private void OnEnable()
	{
		EventManager.AddListener<long>("coinsAmountUpdated", new UnityAction<long>(checkCoinsAmount));
	}

	private void OnDisable()
	{
		EventManager.RemoveListener<long>("coinsAmountUpdated", new UnityAction<long>(checkCoinsAmount));
	}

	public void ShowStandUpgradePanel(Stand stand)
	{
		this.standNumber = stand.number;
		this.AB.text = Tlumaczenia.instancja.Tlumaczenie(stand.standName, null);
		this.BB.text = Tlumaczenia.instancja.Tlumaczenie(stand.description, null);
		// Production time in seconds is taps times tap duration, or 3 s per tap when AAAAB is
		// null; for example, 50 taps give 150 s, which is shown below as "2m 30s".
		float num = 0f;
		if (stand.AAAAB != null)
		{
			num = stand.productionTapsNeeded * stand.oneTapDuration;
		}
		else
		{
			num = stand.productionTapsNeeded * 3f;
		}
		TimeSpan timeSpan = new TimeSpan(0, 0, Convert.ToInt32(num));
		if (timeSpan.Days > 0)
		{
			this.BAB.text = string.Concat(new object[]
			{
				timeSpan.Days,
				"d ",
				timeSpan.Hours,
				"h ",
				timeSpan.Minutes,
				"m"
			});
		}
		else if (timeSpan.Hours > 0)
		{
			this.BAB.text = string.Concat(new object[]
			{
				timeSpan.Hours,
				"h ",
				timeSpan.Minutes,
				"m"
			});
		}
		else if (timeSpan.Minutes > 0)
		{
			this.BAB.text = string.Concat(new object[]
			{
				timeSpan.Minutes,
				"m ",
				timeSpan.Seconds,
				"s"
			});
		}
		else
		{
			this.BAB.text = timeSpan.Seconds + "s";
		}
		this.ABB.text = string.Concat(new object[]
		{
			Bonusy.B.DodajUlepszenieStanowisk() + stand.PrecyzjaUlepszenie(stand.GetAccuracy()),
			"% > ",
			(Bonusy.B.DodajUlepszenieStanowisk() + stand.PrecyzjaUlepszenie(stand.GetAccuracy() + stand.accuracyAddedAfterUpgrade)).ToString(),
			"%"
		});
		// The upgraded range runs from the raised minimum to that minimum times 1.3, rounded; a
		// minimum of 10 shows "10 - 13".
		int num2 = stand.GetDurabilityMin() + stand.durabilityMinAddedAfterUpgrade;
		int num3 = Mathf.RoundToInt((float)num2 * 1.3f);
		this.BBB.text = string.Concat(new object[]
		{
			stand.GetDurabilityMin(),
			" - ",
			stand.GetDurabilityMax(),
			" > ",
			num2,
			" - ",
			num3
		});
		TimeSpan timeSpan2 = TimeSpan.FromSeconds((double)Singleton<UpgradeTimeAndPrice>.Instance.GetStandUpgradeTime(stand.level + 1));
		if (timeSpan2.Days > 0)
		{
			this.AAAB.text = string.Concat(new object[]
			{
				Tlumaczenia.instancja.Tlumaczenie("Czas modernizacji:", null),
				" [",
				timeSpan2.Days,
				"d ",
				timeSpan2.Hours,
				"h ",
				timeSpan2.Minutes,
				"m]"
			});
		}
		else if (timeSpan2.Hours > 0)
		{
			this.AAAB.text = string.Concat(new object[]
			{
				Tlumaczenia.instancja.Tlumaczenie("Czas modernizacji:", null),
				" [",
				timeSpan2.Hours,
				"h ",
				timeSpan2.Minutes,
				"m]"
			});
		}
		else
		{
			// Under one hour only minutes are shown, so 90 s reads "[1m]" and anything under 60 s
			// reads "[0m]".
			this.AAAB.text = Tlumaczenia.instancja.Tlumaczenie("Czas modernizacji:", null) + " [" + timeSpan2.Minutes + "m]";
		}
		this.AAB.text = Gra.abs.Cena(stand.upgradingPrice).ToString();
		this.BAAB.sprite = stand.appearance.GetNextBuildingSprite();
		// Activation must come before checkCoinsAmount, which returns early on an inactive panel.
		base.gameObject.SetActive(true);
		this.checkCoinsAmount(-1L);
		Samouczek.Instance.WlaczSamouczek("W tym miejscu możesz modernizować swoje budynki. Dzięki temu będą stawać się lepsze.", 6);
		base.StartCoroutine(AnimacjaOkien.B.Okno(this.gameObject.transform.GetChild(1).GetComponent<RectTransform>(), false));
	}

	public void Close()
	{
		AnimacjaOkien.B.A.enabled = true;
		base.gameObject.SetActive(false);
	}

	public void Upgrade()
	{
		Singleton<ProductionController>.Instance.GetStand(this.standNumber).StartUpgrading();
		AnimacjaOkien.B.A.enabled = true;
	}

	private void checkCoinsAmount(long coins = -1L)
	{
		if (!base.gameObject.activeSelf)
		{
			return;
		}
		// -1 means no amount was passed, as when called from ShowStandUpgradePanel; the balance is
		// then read from Gra.abs.A.
		if (coins == -1L)
		{
			coins = Gra.abs.A;
		}
		Stand standByNumber = Singleton<ProductionController>.Instance.GetStand(this.standNumber);
		// Must use the same price, stand.upgradingPrice, as the price text shown in
		// ShowStandUpgradePanel, or the button and label can disagree.
		int num = Convert.ToInt32(standByNumber.upgradingPrice);
		this.B.interactable = (num <= coins);
	}
}
