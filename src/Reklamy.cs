/*
 * Shows a full-screen ad, preferring the Unity Ads "video" placement and falling back to a Google
 * Mobile Ads interstitial. Start publishes the component through the static Instance and begins
 * loading the first interstitial. A load-event handler sets the flag that both the show and
 * availability checks read.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class Reklamy : MonoBehaviour
{
    public static Reklamy Instance;

    bool interstitialLoaded = false;
    public InterstitialAd interstitial;
    public DateTime lastAdTime;

    void Start ()
    {
        Instance = this;
        lastAdTime = System.DateTime.Now;
        RequestInterstitial ();
    }

    void AdCallbackhandler (ShowResult result)
    {
    }

    public void WyswietlReklame ()
    {
        lastAdTime = System.DateTime.UtcNow;
        if (Advertisement.IsReady ()) {
            ShowOptions options = new ShowOptions ();
            options.resultCallback = AdCallbackhandler;
            Advertisement.Show ("video", options);
        } else {
            if (interstitialLoaded) {
                if (interstitial.IsLoaded ()) {
                    interstitial.Show ();
                }
                // Replaces the interstitial after any attempt; the flag stays false until the new
                // ad's load event fires.
                RequestInterstitial ();
            }
        }
    }

    public bool CzyMogeWyswietlicReklame ()
    {
        // True when either source is ready.
        if (Advertisement.IsReady () || interstitialLoaded) {
            return true;
        } else {
            return false;
        }
    }

    public void RequestInterstitial ()
    {
        interstitialLoaded = false;
        string adUnitId = "ca-app-pub-0000000000000000/0000000000";
        interstitial = new InterstitialAd (adUnitId);
        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        interstitial.LoadAd (CreateAdRequest ());
    }

    void HandleInterstitialLoaded (object sender, EventArgs args)
    {
        this.interstitialLoaded = true;
    }

    private AdRequest CreateAdRequest ()
    {
        // A birthday five years ago plus child-directed tagging marks each request as
        // child-audience.
        return new AdRequest.Builder ().SetBirthday (DateTime.UtcNow.AddYears (-5)).TagForChildDirectedTreatment (true).Build ();
    }
}
