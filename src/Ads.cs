using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Events;

public class Ads : Singleton<Ads> {
    /// <summary>
    /// Was the availability of an ad already reported?
    /// </summary>
    private bool wasAdShown;

    /// <summary>
    /// Date of last ad show call. Should be used very carefully, because some advertisements (video ones) can take over 30 seconds to show.
    /// </summary>
    private DateTime adShowStart; 

    /// <summary>
    /// What should be invoked on successful watching ad.
    /// </summary>
    private UnityAction onAdShowResult;

    /// <summary>
    /// Should the global event report be called. Should be always set with ad show request.
    /// </summary>
    private bool shouldInvokeGlobalEventOnStatusChange;

    /// <summary>
    /// Checks duration of interval starting with previous adv show call.
    /// </summary>
    /// <returns></returns>
    public bool WasAdJustShown() {
        return (DateTime.UtcNow - adShowStart).TotalMinutes < 1d;
    }

    /// <summary>
    /// Advertisement can be shown after given time.
    /// </summary>
    private const float AD_REACTIVATION_TIME = 1.0f;

    #region Ad initialization

    private void Start()
    {
        #region Android
        // The editor initializes with the Android game id; other platforms skip initialization but
        // still start the polling loop.
        if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.Android)
        {
            Advertisement.Initialize("ANDROID_GAME_ID");
        }
        #endregion
        #region IOS
        else if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Advertisement.Initialize("IOS_GAME_ID");
        }
        #endregion
        StartCoroutine(this.CheckIfUnityAdIsAvailable());
    }
    #endregion

    /// <summary>
    /// Called via coroutine after creation of this manager, until ad is initiated.
    /// </summary>
    /// <returns></returns>
	private IEnumerator CheckIfUnityAdIsAvailable()
	{
		while (true)
		{
			yield return new WaitForSeconds(1.0f);
			// Reports only once per ready ad; wasAdShown blocks repeats until AdResultCallback
			// clears it, so listeners get a single event rather than one per second.
			if (!wasAdShown && Advertisement.IsReady() && !Advertisement.isShowing)
			{
				wasAdShown = true;
				EventManager.TriggerEvent("adAvailabilityChanged");
			}
		}
	}

    /// <summary>
    /// Checks if AD can be shown soon.
    /// </summary>
    /// <returns></returns>
    public bool IsAdAvailable()
    {
        // Also false within 5 seconds of a ShowAd call, so a second offer is not displayed while
        // the first ad is still starting.
        if (Advertisement.IsReady() && !WillAdBeShownSoon() && !Advertisement.isShowing)
            return true;

        return false;
    }

    /// <summary>
    /// Shows an ad.
    /// </summary>
    /// <param name="onResult"></param>
    /// <param name="shouldInvokeGlobalEventOnStatusChange"></param>
    public void ShowAd(UnityAction onResult, bool shouldInvokeGlobalEventOnStatusChange = true)
    {
        // Stamped before checking readiness, so WillAdBeShownSoon reports true for 5 seconds and
        // WasAdJustShown for 1 minute even when no ad was shown.
        adShowStart = DateTime.UtcNow;
        this.onAdShowResult = onResult;
        this.shouldInvokeGlobalEventOnStatusChange = shouldInvokeGlobalEventOnStatusChange;

        if (Advertisement.IsReady())
        {
            ShowOptions showOptions = new ShowOptions();
            showOptions.resultCallback = AdResultCallback;
            Advertisement.Show("rewardedVideo", showOptions);
        }

        // Fires even if no ad was ready, letting listeners re-query IsAdAvailable, which now
        // returns false for 5 seconds.
        EventManager.TriggerEvent("adAvailabilityChanged");
    }

    /// <summary>
    /// Returns the information if the ad will be shown soon. Used for preventing displaying another option for player, when the ad is going to be shown.
    /// </summary>
    /// <returns>Whether the last ad was shown seconds ago.</returns>
    public bool WillAdBeShownSoon()
    {
        double val = 5;
        return (DateTime.UtcNow - adShowStart).TotalSeconds < val;
    }

    /// <summary>
    /// Callback invoked on success.
    /// </summary>
    /// <param name="showResult"></param>
    private void AdResultCallback(ShowResult showResult)
    {
        if (showResult == ShowResult.Finished)
        {
            // Runs only for a fully watched ad; skipped or failed views give no reward. A null
            // onResult throws here, so callers must pass an action.
            onAdShowResult();    //CALLBACK TO SCRIPT CALLING THIS FUNCTION
        }
        // Reset for every result, so the polling loop can report availability again once the next
        // ad becomes ready.
        wasAdShown = false;

        if (shouldInvokeGlobalEventOnStatusChange)
            EventManager.TriggerEvent("adAvailabilityChanged");    //ALERT IDLE RESTORER
    }
}
