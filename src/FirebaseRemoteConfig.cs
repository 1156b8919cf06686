/*
 * Reads a great-offer number and a start date from Firebase Remote Config. Start checks Firebase
 * dependencies asynchronously and, only if they are available, registers defaults, sets init and
 * fetches. A coroutine refetches every 300 seconds (10 after OnGreatOfferShorterTime) for as long
 * as init is set. Each fetch result goes to FetchComplete, which calls GreatOffer.OnStart until a
 * fetch succeeds and TryToUpdateOfferType after that. The getters return local defaults until init
 * is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using UnityEngine;
using Firebase;
using Firebase.RemoteConfig;

public class FirebaseRemoteConfig : Singleton<FirebaseRemoteConfig> {

  Firebase.DependencyStatus dependencyStatus = Firebase.DependencyStatus.UnavailableOther;
  /// <summary>
  /// Stays true until the first successful fetch, so every failed fetch before then also calls
  /// OnStart.
  /// </summary>
  bool fetchData = true;

  // Keys for UI configuration parameters
  const string greatOfferKey = "great_offer";
  const string greatOfferDateKey = "great_offer_date";
  public const int greatOfferDefaultValue = 1;

  WaitForSeconds delay = new WaitForSeconds(300);

  bool init;

  void Start() {
    FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task => {
        dependencyStatus = task.Result;
        if (dependencyStatus == Firebase.DependencyStatus.Available) {
        InitializeFirebase();
        FetchData();
        }
    });

    StartCoroutine(UpdateRemoteConfig());
  }

  void FetchData() {
    FetchDataAsync();
  }

  public int GetGreatOffer() {
    if (!init) return greatOfferDefaultValue;
    return Convert.ToInt32(Firebase.RemoteConfig.FirebaseRemoteConfig.GetValue(greatOfferKey).LongValue); 
  }

  /// <summary>
  /// Falls back to the current UTC time until defaults are registered.
  /// </summary>
  public DateTime GetGreatOfferDate() {
    if (!init) return Player.DateTimeUtcNow();
    return ParseDate(Firebase.RemoteConfig.FirebaseRemoteConfig.GetValue(greatOfferDateKey).StringValue); 
  }

  void InitializeFirebase() {
    Dictionary<string, object> defaults = 
      new Dictionary<string, object>();

    defaults[greatOfferKey] = greatOfferDefaultValue;
    // Written as five slash-separated fields so that ParseDate can read the default the same way
    // as a fetched value.
    defaults[greatOfferDateKey] = Player.DateTimeUtcNow().ToString("yyyy'/'MM'/'dd'/'HH'/'mm", CultureInfo.InvariantCulture);

    Firebase.RemoteConfig.FirebaseRemoteConfig.SetDefaults(defaults);
    init = true;
  }

  System.Threading.Tasks.Task FetchDataAsync() {
    // FetchAsync only fetches new data if the current data is older than the provided
    // timespan.  Otherwise it assumes the data is "recent enough", and does nothing.
    // It's set to a timespan of zero here, so that changes in the console will always
    // show up immediately.
    System.Threading.Tasks.Task fetchTask = Firebase.RemoteConfig.FirebaseRemoteConfig.FetchAsync(
        TimeSpan.Zero);
    return fetchTask.ContinueWith(FetchComplete);
  }

  void FetchComplete(System.Threading.Tasks.Task fetchTask) {
    if (Firebase.RemoteConfig.FirebaseRemoteConfig.Info.LastFetchStatus == LastFetchStatus.Success) {
      // Activate the fetched data, so that it can be used.
      Firebase.RemoteConfig.FirebaseRemoteConfig.ActivateFetched();
      if (fetchData) {
        Singleton<GreatOffer>.Instance.OnStart();
      } else {
        Singleton<GreatOffer>.Instance.TryToUpdateOfferType();
      }
      fetchData = false;
    } else {
      if (fetchData) {
        Singleton<GreatOffer>.Instance.OnStart();
      }
    }
  }

  /// <summary>
  /// The field is shared, so the loop already running also waits 10 seconds from its next cycle on,
  /// next to the loop started here.
  /// </summary>
  public void OnGreatOfferShorterTime() {
    delay = new WaitForSeconds(10); 
    StartCoroutine(UpdateRemoteConfig());
  }

  IEnumerator UpdateRemoteConfig() {
    yield return delay;
    // If init is still false after the first wait, the loop ends and is not restarted.
    if (init) {
      FetchDataAsync();
      StartCoroutine(UpdateRemoteConfig());
    }
  }

  /// <summary>
  /// Expects year/month/day/hour/minute as numbers separated by slashes; seconds are set to zero.
  /// </summary>
  DateTime ParseDate(string date) {
    string[] dateTab = date.Split('/');
    DateTime startDate = new DateTime(Convert.ToInt32(dateTab[0]), Convert.ToInt32(dateTab[1]), Convert.ToInt32(dateTab[2]), Convert.ToInt32(dateTab[3]), Convert.ToInt32(dateTab[4]), 0);
    return startDate;
  }
}
