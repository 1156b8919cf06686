/*
 * Shuffles the Android game offers at startup and schedules each one a fixed delay ahead, then
 * lets callers show an offer by ID through the singleton instance.
 */
using UnityEngine;
using System;
using System.Linq;

public class OurNewGamesOffer : Singleton<OurNewGamesOffer> {
    private int[] delayDays = new int[] {
        2,
        4
    };
    [SerializeField]
    private NewGameOffer[] androidOffers;
    [SerializeField]
    private NewGameOffer[] iosOffers;

    // Use this for initialization
    void Start() {
        var random = new System.Random();
        androidOffers = androidOffers.OrderBy(x => random.Next()).ToArray();
        for (int i = 0; i < androidOffers.Length; i++)
        {
            // After shuffling, the first offer gets 2 units of delay and the second gets 4; units
            // are minutes when testing, days otherwise.
            androidOffers[i].Init(Testing.ShouldShowGamesOfferFaster() ? System.DateTime.Now.AddMinutes(delayDays[i]) : System.DateTime.Now.AddDays(delayDays[i]));
        }
    }

    public static void ShowGameOffer(string id)
    {
        // First throws if no Android offer has this ID.
        Singleton<OurNewGamesOffer>.Instance.androidOffers.First(x => x.offerID.Equals(id)).Show();
    }
}
