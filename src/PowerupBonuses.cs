/*
 * Runs two independent timed bonuses, kite and roe, each switching on one static flag of its
 * powerup class while a countdown coroutine runs and shows the remaining m:ss on its panel.
 * Activation or Prepare sets the seconds field and starts the coroutine. Each tick recomputes the
 * seconds from a fixed end time and saves state about once per second. When the seconds reach
 * zero, every flag of that kind is cleared, the panel is hidden and a "powerupHidden" event is
 * fired. Prepare restores the saved seconds and powerup ids and restarts the countdowns.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PowerupBonuses : Singleton<PowerupBonuses>
{
    /// <summary>
    /// Seconds that must pass since the last save before another one is written. The test is strict
    /// and ticks come every 0.2 s, so a running bonus saves about every 1.2 s.
    /// </summary>
    private const int timeBeforeSaveAttempt = 1;

    public Transform panelsContainer;

    public GameObject kitePanel;
    public GameObject roePanel;

    public Text kitePanelTimeLeft;
    public Text roePanelTimeLeft;

    /// <summary>
    /// Seconds left for each bonus, rewritten on every tick. The last tick can leave the value at
    /// or below zero, and that value may be the one that is saved.
    /// </summary>
    private float kiteBonustimeToLive;
    private float roeBonusTimeToLive;

    /// <summary>
    /// Static flags set true when a countdown starts and by loading, and false when it ends.
    /// SavePowerupsState reads them to decide whether to write the ids.
    /// </summary>
    public static bool kiteBonusIsActive;
    public static bool roeBonusIsActive;

    /// <summary>
    /// Set only by OnPowerupInfoPanelShown. GetPowerupInfoPanel returns whatever that callback last
    /// stored, not the panel it has just requested.
    /// </summary>
    private PowerupInfoPanel powerupInfoPanel;
    private string currentKitePowerupId;
    private string currentRoePowerupId;
    private Coroutine kiteBonusCoroutine;
    private Coroutine roeBonusCoroutine;

    private float offlineTime;

    private DateTime timePowerupsStateWasSaved;
    private DateTime timeKiteBonusWasActivated;
    private DateTime timeRoeBonusWasActivated;

    /// <summary>
    /// Static, so it outlives any one instance. State is loaded once per run, however often Prepare
    /// is called.
    /// </summary>
    private static bool powerupProcessingStarted;

    protected PowerupBonuses()
    {
    }

    /// <summary>
    /// Asks PanelManager for the panel only when it is not already visible, so repeated popups
    /// reuse the open one.
    /// </summary>
    private PowerupInfoPanel GetPowerupInfoPanel()
    {
        if (!PanelManager.Instance.IsPanelVisible(Panel.PowerupInfo))
        {
            PanelManager.Instance.ShowPanel(panelsContainer.gameObject, string.Empty,
                Background.SmallToMedium, Panel.PowerupInfo, true, Direction.Bottom, OnPowerupInfoPanelShown,
                null, null, null, null, false, false);
        }
        return powerupInfoPanel;
    }

    private void OnPowerupInfoPanelShown(GameObject panel)
    {
        powerupInfoPanel = panel.GetComponent<PowerupInfoPanel>();
    }

    public void ActivateKiteBonus(KitePowerup kitePowerup)
    {
        currentKitePowerupId = kitePowerup.powerupId;

        var powerupType = kitePowerup.kitePowerupType;
        // Example: a 120 s powerup while doubling is pending gives 120 * DoublePowerup.multiplier;
        // otherwise it gives 120.
        kiteBonustimeToLive = kitePowerup.duration * GetDurationMultiplier();

        if (powerupType == KitePowerupType.CheaperBuildingsUpgrade)
        {
            KitePowerup.cheaperBuildingsUpgradePowerupIsOn = true;
        }
        else if (powerupType == KitePowerupType.CheaperRawMaterials)
        {
            KitePowerup.cheaperRawMaterialsPowerupIsOn = true;
        }
        else if (powerupType == KitePowerupType.HigherTapPower)
        {
            KitePowerup.higherTapPowerPowerupIsOn = true;
        }
        // Activating again while a bonus runs stops the earlier countdown, so only one coroutine
        // drives the time field. Flags already on from another type are not cleared here.
        if (kiteBonusCoroutine != null)
        {
            StopCoroutine(kiteBonusCoroutine);
        }
        // The coroutine sets kiteBonusIsActive and shows the panel. A duration of zero ends the
        // bonus at once, because the loop never runs.
        kiteBonusCoroutine = StartCoroutine(KiteBonusCoroutine());
    }

    public void ActivateRoeBonus(RoePowerup roePowerup)
    {
        currentRoePowerupId = roePowerup.powerupId;

        var powerupType = roePowerup.roePowerupType;
        // Same scheme as the kite bonus: the seconds are scaled, the flag for the type is set and
        // the countdown is restarted.
        roeBonusTimeToLive = roePowerup.duration * GetDurationMultiplier();

        if (powerupType == RoePowerupType.FasterCarsProduction)
        {
            RoePowerup.fasterCarsProductionPowerupIsOn = true;
        }
        else if (powerupType == RoePowerupType.FasterCarsSelling)
        {
            RoePowerup.fasterCarsSellingPowerupIsOn = true;
        }
        else if (powerupType == RoePowerupType.MoreExpensiveCars)
        {
            RoePowerup.moreExpensiveCarsPowerupIsOn = true;
        }
        if (roeBonusCoroutine != null)
        {
            StopCoroutine(roeBonusCoroutine);
        }
        roeBonusCoroutine = StartCoroutine(RoeBonusCoroutine());
    }

    /// <summary>
    /// An ad watched on the double panel doubles this one activation.
    /// </summary>
    private int GetDurationMultiplier()
    {
        if (!Singleton<DoublePowerup>.Instance.shouldDoubleDuration)
        {
            return 1;
        }
        // Reading the pending doubling also consumes it, so only the next kite or roe activation
        // gets it.
        Singleton<DoublePowerup>.Instance.shouldDoubleDuration = false;
        return DoublePowerup.multiplier;
    }

    /// <summary>
    /// Both times are always written. Ids are written only while active, so an ended bonus leaves
    /// its old id stored, but its time of zero or less makes loading ignore it.
    /// </summary>
    private void SavePowerupsState()
    {
        SaveGame.SaveFloat("kiteBonusTimeLeft", kiteBonustimeToLive, false);
        SaveGame.SaveFloat("roeBonusTimeLeft", roeBonusTimeToLive, false);

        if (kiteBonusIsActive == true)
        {
            SaveGame.SaveString("lastKitePowerupId", currentKitePowerupId, false);
        }

        if (roeBonusIsActive == true)
        {
            SaveGame.SaveString("lastRoePowerupId", currentRoePowerupId, false);
        }

        timePowerupsStateWasSaved = DateTime.UtcNow;
    }

    private void _LoadPowerupsState()
    {
        if (powerupProcessingStarted)
        {
            return;
        }

        // A missing key reads as 0, which leaves that bonus inactive.
        kiteBonustimeToLive = SaveGame.GetFloat("kiteBonusTimeLeft", 0);
        roeBonusTimeToLive = SaveGame.GetFloat("roeBonusTimeLeft", 0);
        kiteBonusIsActive = kiteBonustimeToLive > 0;
        roeBonusIsActive = roeBonusTimeToLive > 0;

        if (kiteBonusIsActive == true)
        {
            currentKitePowerupId = SaveGame.GetString("lastKitePowerupId", null);

            // If the id is not found, no flag is set, yet the bonus still counts as active and its
            // countdown and panel still run.
            KitePowerup kitePowerup = PowerupsController.GetKitePowerupById(currentKitePowerupId);
            if (kitePowerup != null)
            {
                if (kitePowerup.kitePowerupType == KitePowerupType.CheaperBuildingsUpgrade)
                {
                    KitePowerup.cheaperBuildingsUpgradePowerupIsOn = true;
                }
                else if (kitePowerup.kitePowerupType == KitePowerupType.CheaperRawMaterials)
                {
                    KitePowerup.cheaperRawMaterialsPowerupIsOn = true;
                }
                else if (kitePowerup.kitePowerupType == KitePowerupType.HigherTapPower)
                {
                    KitePowerup.higherTapPowerPowerupIsOn = true;
                }
            }
        }

        if (roeBonusIsActive == true)
        {
            currentRoePowerupId = SaveGame.GetString("lastRoePowerupId", null);

            RoePowerup roePowerup = PowerupsController.GetRoePowerupById(currentRoePowerupId);
            if (roePowerup != null)
            {
                if (roePowerup.roePowerupType == RoePowerupType.FasterCarsProduction)
                {
                    RoePowerup.fasterCarsProductionPowerupIsOn = true;
                }
                else if (roePowerup.roePowerupType == RoePowerupType.FasterCarsSelling)
                {
                    RoePowerup.fasterCarsSellingPowerupIsOn = true;
                }
                else if (roePowerup.roePowerupType == RoePowerupType.MoreExpensiveCars)
                {
                    RoePowerup.moreExpensiveCarsPowerupIsOn = true;
                }
            }
        }

        powerupProcessingStarted = true;
    }

    private void DeactivateKiteBonus()
    {
        kiteBonusIsActive = false;
        // All three flags are cleared, not just the one for the type that ran.
        KitePowerup.cheaperBuildingsUpgradePowerupIsOn = false;
        KitePowerup.cheaperRawMaterialsPowerupIsOn = false;
        KitePowerup.higherTapPowerPowerupIsOn = false;
        kitePanel.SetActive(false);
        EventManager.TriggerEvent("powerupHidden", "Kite");
    }

    private void DeactivateRoeBonus()
    {
        roeBonusIsActive = false;
        RoePowerup.fasterCarsProductionPowerupIsOn = false;
        RoePowerup.fasterCarsSellingPowerupIsOn = false;
        RoePowerup.moreExpensiveCarsPowerupIsOn = false;
        roePanel.SetActive(false);
        EventManager.TriggerEvent("powerupHidden", "Roe");
    }

    private void UpdateBonusesPanelKite()
    {
        var timeSpan = TimeSpan.FromSeconds(kiteBonustimeToLive);
        // Only the Minutes component is shown, so an hour or more is dropped: 3725 s is 1 h 2 m 5
        // s and displays "2:05".
        kitePanelTimeLeft.text = timeSpan.Minutes + ":" + timeSpan.Seconds.ToString("00");
    }

    private void UpdateBonusesPanelRoe()
    {
        var timeSpan = TimeSpan.FromSeconds(roeBonusTimeToLive);
        roePanelTimeLeft.text = timeSpan.Minutes + ":" + timeSpan.Seconds.ToString("00");
    }

    public static void Prepare()
    {
        Instance._Prepare();
    }

    private void _Prepare()
    {
        // Resetting the save clock first means the restored countdowns wait a second before
        // writing back what was just read.
        timePowerupsStateWasSaved = DateTime.UtcNow;
        _LoadPowerupsState();

        if (kiteBonusIsActive == true)
        {
            kiteBonusCoroutine = StartCoroutine(KiteBonusCoroutine());
        }

        if (roeBonusIsActive == true)
        {
            roeBonusCoroutine = StartCoroutine(RoeBonusCoroutine());
        }
    }

    private IEnumerator KiteBonusCoroutine()
    {
        kiteBonusIsActive = true;
        kitePanel.SetActive(true);

        // Offline seconds known at the start are added here and subtracted on every tick, so they
        // cancel out for a bonus taken after them. The saved bonus, started by Prepare a frame
        // before AddOfflineTime, loses them. Example: 90 s left, 30 s offline, Time.time 100 gives
        // 220; at Time.time 110 the bonus has 220 - 110 - 30 = 80 s left.
        float countdown = Time.time + kiteBonustimeToLive + offlineTime;

        while (kiteBonustimeToLive > 0)
        {
            // The value is derived from a fixed end time rather than by subtracting the wait, so
            // any lateness of WaitForSeconds does not pile up.
            kiteBonustimeToLive = countdown - Time.time - offlineTime;

            UpdateBonusesPanelKite();
            // Both coroutines share this call and the single save timestamp, so one save covers
            // both bonuses.
            AttemptToSavePowerupsState();

            yield return new WaitForSeconds(0.2f);
        }

        DeactivateKiteBonus();
        kiteBonusIsActive = false;
    }

    private IEnumerator RoeBonusCoroutine()
    {
        roeBonusIsActive = true;
        roePanel.SetActive(true);

        float countdown = Time.time + roeBonusTimeToLive + offlineTime;

        while (roeBonusTimeToLive > 0)
        {
            roeBonusTimeToLive = countdown - Time.time - offlineTime;

            UpdateBonusesPanelRoe();
            AttemptToSavePowerupsState();

            yield return new WaitForSeconds(0.2f);
        }
        DeactivateRoeBonus();
        roeBonusIsActive = false;
    }

    /// <summary>
    /// The throttle lets ticks every 0.2 s from either coroutine write at most one save per second.
    /// </summary>
    private void AttemptToSavePowerupsState()
    {
        if (DateTime.UtcNow - timePowerupsStateWasSaved > TimeSpan.FromSeconds(timeBeforeSaveAttempt))
        {
            SavePowerupsState();
        }
    }

    public void AddOfflineTime(int timeInSec)
    {
        // This replaces rather than adds to the earlier value; it shortens countdowns already
        // running at the call, not those started after it.
        offlineTime = timeInSec;
    }

    #region popup

    /// <summary>
    /// Returns quietly until a kite powerup has been activated or loaded. The id is never cleared,
    /// so after a bonus ends the popup still shows the last powerup.
    /// </summary>
    public void ShowKiteInformationPanel()
    {
        if (string.IsNullOrEmpty(currentKitePowerupId))
        {
            return;
        }
        KitePowerup kitePowerup = PowerupsController.GetKitePowerupById(currentKitePowerupId);
        // Looks the powerup up by its stored id and passes it to the info panel from
        // GetPowerupInfoPanel.
        GetPowerupInfoPanel().Show(kitePowerup);
    }

    public void ShowRoeInformationPanel()
    {
        if (string.IsNullOrEmpty(currentRoePowerupId))
        {
            return;
        }
        RoePowerup roePowerup = PowerupsController.GetRoePowerupById(currentRoePowerupId);
        // Same as the kite popup, using the roe id and lookup.
        GetPowerupInfoPanel().Show(roePowerup);
    }

    #endregion
}
