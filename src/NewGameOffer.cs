/*
 * Shows a promotional link that grants a fixed crystal reward once, keeping per-offer state in
 * PlayerPrefs: whether it was claimed and the earliest time it may appear. Init must run before
 * ClickOnOffer, because it builds the preference keys from offerID.
 */
using System;
using UnityEngine;

public class NewGameOffer : MonoBehaviour
{
    const int GAME_OFFERS_COINS_AMOUNT = 50;

    public string offerID;
    public string offerHyperLink;

    private bool isOfferClaimed;
    private string PrefOfferIsClaimed;
    private string PrefShowOfferDateTime;

    /// <summary>
    /// Equals 120, passed to the invoker as the wait before the offer is shown.
    /// </summary>
    private float delay = 2 * 60f;

    public void ClickOnOffer()
    {
        if (isOfferClaimed == false)
        {
            Application.OpenURL(offerHyperLink);
            Singleton<PaymentAnimation>.Instance.DoNotShowNextAnimation();
            Player.AddCrystals(GAME_OFFERS_COINS_AMOUNT, AnalyticsEvents.SourceOfCrystalEarnings.DownloadOurGame);
            Singleton<TopBarPaymentAnimation>.Instance.Show(Singleton<PaymentAnimation>.Instance.position, AnimationSprite.Crystals);
            isOfferClaimed = true;
            // Persisting the claim lets Init hide this offer at once on later runs.
            PlayerPrefs.SetInt(PrefOfferIsClaimed, 1);
            Hide();
        }
    }


    public void Init(DateTime showOfferDateTime)
    {
        PrefOfferIsClaimed = offerID + "claimed";
        PrefShowOfferDateTime = offerID + "showDateTime";

        if (PlayerPrefs.HasKey(PrefOfferIsClaimed))
        {
            isOfferClaimed = PlayerPrefs.GetInt(PrefOfferIsClaimed) == 1 ? true : false;
            if (isOfferClaimed)
            {
                Hide();
                return;
            }
        }
        
        // The first stored show time wins, so later calls ignore their argument and reuse the
        // saved value.
        if (PlayerPrefs.HasKey(PrefShowOfferDateTime))
        {
            showOfferDateTime = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString(PrefShowOfferDateTime)));
        }
        else
        {
            PlayerPrefs.SetString(PrefShowOfferDateTime, showOfferDateTime.ToBinary().ToString());
        }

        // A future time leaves the offer unscheduled until a later Init call.
        if (showOfferDateTime <= DateTime.Now)
        {
            Singleton<Invoker>.Instance.ShowMethodAfterDelay(() =>
            {
                OurNewGamesOffer.ShowGameOffer(offerID);
            }, delay);
        }
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
