/*
 * Shows a time-limited purchase offer button once the player has played at least five minutes and
 * has not yet bought all raw-material boxes. A coroutine polls every second. It saves the moment
 * the button first appears and counts down two hours from it, then hides the button. Buying grants
 * crystals, buys all boxes and adds an earnings-time bonus.
 */
using System;
using System.Collections;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class GreatOffer : Singleton<GreatOffer>
{
	[SerializeField]
	private Button panelButton;

	[SerializeField]
	private GameObject percent;

	[SerializeField]
	private TextMeshProUGUI duration;

	private const float minTimePlayedMinutes = 5f;

	private const float offerDurationHours = 2f;

	private const long crystalsReward = 12000L;

	private const float percentScale = 1.25f;

	private const float percentScaleDuration = 1f;

	private readonly WaitForSeconds wait1 = new WaitForSeconds(1f);

	private double timePlayed;

	private GreatOfferData offerData;

	/// <summary>
	/// Passed to AddBonusToEarningsTime when the offer is bought.
	/// </summary>
	private double startX5OfferMinute = 4.0;

	private int offerType = FirebaseRemoteConfig.greatOfferDefaultValue;

	private void Start()
	{
		// UpdateButton reads this object, so it must be assigned before the coroutine starts. The
		// coroutine changes it and Save persists it.
		offerData = Singleton<Player>.Instance.greatOfferData;
		StartCoroutine(UpdateButton());
		// Pulses the percent badge forever between its own scale and 1.25, yoyoing over one second
		// each way.
		percent.transform.DOScale(new Vector3(1.25f, 1.25f), 1f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutQuad);
	}

	public void Buy(Product product)
	{
		Player.AddCrystals(12000L, AnalyticsEvents.SourceOfCrystalEarnings.GreatOffer);
		Singleton<EarningsAnimatorManager>.Instance.PlayCurrencyEarnAnimation(12000L, PositionsConverter.GetMousePosition(), CurrencyAnimType.Crystals, CanvasType.AboveUI);
		Singleton<RawMaterials>.Instance.BuyAllBoxes(product);
		Singleton<Bonuses>.Instance.AddBonusToEarningsTime(startX5OfferMinute);
		// Hides the button right away instead of waiting for the next one-second poll.
		panelButton.gameObject.SetActive(value: false);
	}

	/// <summary>
	/// Remote Config is ready: the offer type it holds is taken.
	/// </summary>
	public void OnStart()
	{
		TryToUpdateOfferType();
	}

	public void TryToUpdateOfferType()
	{
		offerType = Singleton<FirebaseRemoteConfig>.Instance.GetGreatOffer();
	}

	private bool OfferWasShownForTooLongTime()
	{
		if (offerData.offerWasShownBefore)
		{
			// Example: first shown at 10:00 UTC, the offer expires from 12:00 UTC onward. Before
			// it has ever been shown, it never expires.
			return Player.DateTimeUtcNow() >= offerData.offerWasAvailable.AddHours(2.0);
		}
		return false;
	}

	private bool CanShowButton()
	{
		timePlayed = SaveGame.GetTimePlayed(default(DateTime)).TotalMinutes;
		if (!Singleton<RawMaterials>.Instance.AllBoxesWereBought() && timePlayed >= 5.0)
		{
			return !OfferWasShownForTooLongTime();
		}
		return false;
	}

	private IEnumerator UpdateButton()
	{
		timePlayed = SaveGame.GetTimePlayed(default(DateTime)).TotalMinutes;
		while (!OfferWasShownForTooLongTime() && !Singleton<RawMaterials>.Instance.AllBoxesWereBought())
		{
			panelButton.gameObject.SetActive(CanShowButton());
			// The start time is stamped only on the first showing and saved, so the two-hour
			// countdown continues across sessions.
			if (panelButton.gameObject.activeInHierarchy && !offerData.offerWasShownBefore)
			{
				offerData.offerWasShownBefore = true;
				offerData.offerWasAvailable = Player.DateTimeUtcNow();
				Save();
			}
			if (offerData.offerWasShownBefore)
			{
				// Example: 1.5 hours remaining gives 5400 seconds to format.
				duration.text = DisplayedLeftTime.WithoutSquareBrackets((float)(offerData.offerWasAvailable.AddHours(2.0) - Player.DateTimeUtcNow()).TotalSeconds);
			}
			yield return wait1;
		}
		// Reached after expiry or once all boxes are bought. The button then stays hidden, and
		// nothing here restarts the coroutine.
		panelButton.gameObject.SetActive(value: false);
	}

	private void Save()
	{
		Singleton<Player>.Instance.SaveGreatOffer(offerData);
	}
}
