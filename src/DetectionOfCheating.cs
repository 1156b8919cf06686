/*
 * Counts suspected device clock tampering each time the game starts or resumes, using two checks:
 * device UTC versus a server time, and whether the newest start time is earlier than the previous
 * one. Each hit raises a persisted counter. Once the counter reaches the limit, both checks stop
 * and the detection is saved locally and reported online. A flag makes a failed upload retry at
 * the next start.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using UnityEngine;

public class DetectionOfCheating : MonoBehaviour
{
    DetectionOfCheatingData data;
    /// <summary>
    /// A gap of 71 minutes counts as one detection; a gap of 70 does not.
    /// </summary>
    const int thresholdInMinutes = 70;
    const int wasCheatingDetectedSeveralTimes = 3;

    private void GetDateFromJson(JObject serverResult)
    {
        var serverDateTime = JsonConvert.DeserializeObject<ServerDateTime>(serverResult.ToString(Formatting.None));
        var serverDate = ParseDateTime.GetDate(serverDateTime.datetime, "0");
        TryToCheckServerTime(serverDate);
    }

    private void SaveDetectionOfCheatingOnline()
    {
        // The flag records whether the upload failed, so that Start can retry it in a later
        // session.
        Singleton<ApiManager>.Instance.SaveDetectionOfCheating(() =>
        {
            data.detectionOfCheatingWasNotSavedOnline = false;
        }, () =>
        {
            data.detectionOfCheatingWasNotSavedOnline = true;
        });
    }

    private void TryToCheckServerTime(bool checkFromFirstDate = false)
    {
        if (!WasCheatingDetectedSeveralTimes())
        {
            // Prefers the server time already held by ApiManager. Otherwise it requests the time
            // asynchronously and compares in GetDateFromJson.
            if (checkFromFirstDate && Singleton<ApiManager>.Instance.serverDateTime.HasValue)
            {
                TryToCheckServerTime(Singleton<ApiManager>.Instance.serverDateTime.Value);
            }
            else
            {
                Singleton<ApiManager>.Instance.GetTime(GetDateFromJson);
            }
        }
    }

    private void TryToCheckServerTime(DateTime serverDate)
    {
        // The absolute value catches a clock set either ahead or behind.
        data.cheatingWasDetected += Math.Abs((DateTime.UtcNow - serverDate).TotalMinutes) > thresholdInMinutes ? 1 : 0;

        if (WasCheatingDetectedSeveralTimes())
        {
            SaveDetectionOfCheatingOnline();
            Singleton<Player>.Instance.SaveDetectionOfCheating(data);
        }
    }

    private void Start()
    {
        data = Singleton<Player>.Instance.detectionOfCheatingData;
        if (data.detectionOfCheatingWasNotSavedOnline)
        {
            SaveDetectionOfCheatingOnline();
        }
        OnGameStartedOrResumed();
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        // Runs only on resume; data is still null if Start has not run yet.
        if (!pauseStatus && data != null)
        {
            OnGameStartedOrResumed();
        }
    }

    private void OnGameStartedOrResumed()
    {
        data.datesWhenGameStartedOrResumed.Add(DateTime.UtcNow);
        TryToCheckAreDatesInCorrectOrder();
        TryToCheckServerTime(true);
    }

    private void TryToCheckAreDatesInCorrectOrder()
    {
        if (!WasCheatingDetectedSeveralTimes())
        {
            // Keeps only the previous and current timestamps.
            while (data.datesWhenGameStartedOrResumed.Count > 2)
            {
                data.datesWhenGameStartedOrResumed.RemoveAt(0);
            }

            if (data.datesWhenGameStartedOrResumed.Count == 2)
            {
                // For example, a previous start at 12:00 and a current one at 11:30 means the
                // clock went backwards, so the counter goes up by one.
                data.cheatingWasDetected += data.datesWhenGameStartedOrResumed[1] < data.datesWhenGameStartedOrResumed[0] ? 1 : 0;

                if (WasCheatingDetectedSeveralTimes())
                {
                    SaveDetectionOfCheatingOnline();
                }
            }

            // Saves on every call, even with a single date.
            Singleton<Player>.Instance.SaveDetectionOfCheating(data);
        }
    }

    
    private bool WasCheatingDetectedSeveralTimes()
    {
        return data.cheatingWasDetected >= wasCheatingDetectedSeveralTimes;
    }
}
