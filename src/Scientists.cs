/*
 * Runs a timed car-development loop in which hired scientists earn points toward the next car that
 * Production marks as developable, and finish it once enough points build up. Start loads the
 * saved data and shows one car object per scientist. It then calls TryToAddPoints, which picks a
 * car and starts the AddPoints coroutine. Each cycle of that coroutine waits, animates the gain,
 * checks the threshold and saves, then hands back to TryToAddPoints when the car is done. Progress
 * text and slider values are copied into the production and scientists panels. Offline time is
 * turned into points in bulk and cuts the running wait short.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Scientists : Singleton<Scientists>
{
    /// <summary>
    /// Baseline cycle time used to count how many reductions were bought; with time 6.6, (7 - 6.6)
    /// / 0.2 gives 2.
    /// </summary>
    public const float startTime = 7f;
    public const int startNumberOfScientists = 1;

    [SerializeField] private List<GameObject> cars;
    [SerializeField] private Slider progress;
    [SerializeField] private TextMeshProUGUI points;
    [SerializeField] private Animator scientist;
    [SerializeField] private List<GameObject> developedCar;
    [SerializeField] private CanvasGroup pointsAddingAnimation;
    [SerializeField] private TextMeshProUGUI pointsAdded;
    private readonly int learnHash = Animator.StringToHash("learn");
    private readonly Vector3 addingPointsAnimationOffset = new Vector3(0f, 0.5f);
    private readonly Vector3 additionalOffset = new Vector3(0, 40f);

    /// <summary>
    /// Base cost per car, indexed by car id minus one, so ids 1 to 15; GetPointsRequired scales it
    /// by the CarDevelopmentPrice upgrade.
    /// </summary>
    private readonly List<int> carsPointsRequired = new List<int>
        {180, 771, 1543, 3086, 6171, 12343, 24686, 49371, 98743, 197486, 394971, 789943, 1579886, 3159771, 6319543};

    private readonly WaitForSeconds wait1sec = new WaitForSeconds(1f);
    private const int incomePercentPercent = 20;
    private const int incomePercentIncreasePerEachPrestige = 10;
    public ScientistsData data { get; private set; }
    private const float priceRedutionMultiplier = 1f;
    private const float priceQuadratic = 1.3f;
    private const float productionIncreaseMultiplier = 1f;
    private const float reduceTimeValue = 0.2f;
    private const float unlockingParkTimeInMinutes = 1f;
    private int developedCarId;
    private int pointsMaxToUnlockCar;

    private DateTime startTimeUnlockingInDateTime;
    private DateTime endTimeUnlockingInDateTime;

    /// <summary>
    /// Set by GetAndAddPointsInOfflineTime so the current wait in AddPoints ends at once and the
    /// per-cycle animation is skipped, since the offline points were already added.
    /// </summary>
    private bool developmentIsInProgress;
    private GameObject currentlyDevelopedCar;
    /// <summary>
    /// Share of the current cycle's gain already shown by the animation but not yet added to
    /// data.points.
    /// </summary>
    private float leftValue;

    private void OnNoCarToDevelop()
    {
        if (currentlyDevelopedCar != null)
        {
            currentlyDevelopedCar.gameObject.SetActive(false);
        }

        scientist.gameObject.SetActive(false);
        points.text = string.Empty;
        progress.value = 0f;
    }

    private void Start()
    {
        scientist.SetBool(learnHash, true);
        // Data must be assigned before UpdateCars and TryToAddPoints read it.
        data = Player.Instance.scientistsData;
        UpdateCars();
        TryToAddPoints();
    }

    public void HireScientist()
    {
        data.numberOfScientists++;
        UpdateCars();
        Save();
        AnalyticsEvents.EventsManagerMethods.OnScientistWasHired();
    }

    private void UpdateCars()
    {
        for (var i = 0; i < cars.Count; i++)
        {
            // Only the first numberOfScientists entries stay active; 3 scientists leave indices 0
            // to 2 visible.
            cars[i].SetActive(i < data.numberOfScientists);
        }
    }

    public void ReduceTime()
    {
        // Lowers the base cycle only; the actual wait multiplies it by the CarDevelopmentTime
        // upgrade.
        data.time -= reduceTimeValue;
        Save();

        AnalyticsEvents.EventsManagerMethods.OnScientistWorkTimeWasReduced();
    }

    public void OnResetFactory()
    {
        // Cycle time in data.time is left as it was.
        data.numberOfScientists = 1;
        data.points = 0f;
        Save();
    }

    public string GetCarName()
    {
        return Production.Instance.GetHumanizedCarType(Production.Instance.cars.First(x => x.id == developedCarId));
    }

    public Sprite GetCarSprite()
    {
        return Production.Instance.GetCarSprite(developedCarId);
    }

    private void SetCurrentlyDevelopedCar()
    {
        if (currentlyDevelopedCar != null)
        {
            currentlyDevelopedCar.gameObject.SetActive(false);
        }

        // Takes the first car marked CanBeDeveloped, then marks it DevelopmentInProgress so later
        // lookups skip it.
        developedCarId = Production.Instance.cars
            .First(x => x.carStatus == CarStatus.CanBeDeveloped).id;
        Production.Instance.cars.First(x => x.carStatus == CarStatus.CanBeDeveloped).carStatus = CarStatus.DevelopmentInProgress;
        pointsMaxToUnlockCar = GetPointsRequired(developedCarId);
        // developedCar is indexed by id minus one, like carsPointsRequired.
        currentlyDevelopedCar = developedCar[developedCarId - 1];
        currentlyDevelopedCar.gameObject.SetActive(true);
        PanelManager.Instance.TryToRefreshPanel(Panel.AllCars);
        PanelManager.Instance.TryToRefreshPanel(Panel.Scientists);
    }

    private int GetPointsRequired(int id)
    {
        // Rounds to the nearest integer; for id 1 and a multiplier of 0.9, 180 × 0.9 gives 162.
        return Convert.ToInt32(carsPointsRequired[id - 1] * Singleton<QuickUpgrades>.Instance.GetUpgrade(QuickUpgradeType.CarDevelopmentPrice));
    }


    private void TryToAddPoints()
    {
        // Stored in data, so the offline calculation and GetAddingPointsProgress can read it.
        data.unlockingIsInProgress = CanDevelopNextCar();

        PanelManager.Instance.TryToRefreshPanel(Panel.Scientists);

        if (data.unlockingIsInProgress)
        {
            SetCurrentlyDevelopedCar();
            StartCoroutine(AddPoints());
        }
        else
        {
            OnNoCarToDevelop();
            PanelManager.Instance.TryToRefreshPanel(Panel.AllCars);
        }
    }

    private IEnumerator AddPoints()
    {
        UpdateProgressbars();

        while (data.unlockingIsInProgress)
        {
            startTimeUnlockingInDateTime = Player.DateTimeUtcNow();
            // These wall-clock bounds feed GetAddingPointsProgress, while the frame timer below
            // drives the actual wait.
            endTimeUnlockingInDateTime = Player.DateTimeUtcNow().AddSeconds(data.time * Singleton<QuickUpgrades>.Instance.GetUpgrade(QuickUpgradeType.CarDevelopmentTime));

            var timer = data.time * Singleton<QuickUpgrades>.Instance.GetUpgrade(QuickUpgradeType.CarDevelopmentTime);

            while (timer >= 0f && !developmentIsInProgress)
            {
                timer -= Time.deltaTime;
                yield return null;
            }

            // Offline points are already in data.points, so this branch only clears the flag and
            // redraws.
            if (developmentIsInProgress)
            {
                developmentIsInProgress = false;
                UpdateProgressbars();
            }
            else
            {
                // The animation adds the gain only after about a second, so the check below adds
                // GetPointsAdded itself rather than waiting for it.
                StartCoroutine(AddPointsAnimation());
            }

            if (data.points + GetPointsAdded() >= pointsMaxToUnlockCar)
            {
                data.unlockingIsInProgress = false;
                // This one-second wait matches the animation's length, so its gain is added before
                // the cost is subtracted. The surplus carries over: with 175 points, a gain of 10
                // and a cost of 180, 5 remain.
                yield return wait1sec;
                data.points = data.points - pointsMaxToUnlockCar;

                Production.Instance.EndDevelopment(developedCarId);
            }

            Save();
        }

        // Once the car is done, this picks the next developable car or hides the display.
        TryToAddPoints();
    }

    private IEnumerator AddPointsAnimation()
    {
        var timer = 1f;

        while (timer >= 0f)
        {
            // Ramps from 0 to the full gain over one second; a gain of 12 shows 6 at the halfway
            // point.
            leftValue = (1f - timer / 1f) * GetPointsAdded();
            timer -= Time.deltaTime;
            UpdateProgressbars();

            yield return null;
        }

        leftValue = 0f;
        data.points += GetPointsAdded();
        AddPointsAnimation(GetPointsAdded());
    }

    private void UpdateProgressbars()
    {
        var allPointsRequired = pointsMaxToUnlockCar - data.points;
        // Remaining points minus the animated share, clamped at zero for display. With a cost of
        // 180, 90 points and leftValue 10, the text shows 80 and the slider about 0.556.
        var displayedAmount = Convert.ToInt32(allPointsRequired - leftValue);
        points.text = DisplayedAmount.GetDisplayedAmountWithSpaces(displayedAmount >= 0 ? displayedAmount : 0) + " " +
                      Sprites.whiteBottleSprite;
        progress.value = 1 - (allPointsRequired - leftValue) / pointsMaxToUnlockCar;

        UpdateProgressInProductionPanel();
        UpdateProgressInScientistsPanel();
    }

    public void UpdateProgressInProductionPanel()
    {
        Singleton<ProductionPanel>.Instance.UpdateDevelopment(progress.value, points.text);
    }

    public void UpdateProgressInScientistsPanel()
    {
        Singleton<ScientistsPanel>.Instance.UpdateUnlockingCarProgress(progress.value, points.text);
    }

    private bool CanDevelopNextCar()
    {
        return Production.Instance.CanDevelopAnyCar();
    }

    private void Save()
    {
        Player.Instance.SaveScientists(data);
    }

    public float GetPointsAdded()
    {
        // Gain per cycle is scientists × (1 + percent / 100); 2 scientists with a 50 percent bonus
        // give 3.
        return data.numberOfScientists + data.numberOfScientists * (GetTotalPercentIncreaseOfPoints() / 100f);
    }

    public long GetReduceTimePrice()
    {
        return GetReduceTimePrice(Convert.ToInt32((startTime - data.time) / reduceTimeValue));
    }

    /// <summary>
    /// 7 × 1.3 per earlier reduction, rounded at each step: n = 1 gives 9 and n = 2 gives 12.
    /// </summary>
    private long GetReduceTimePrice(int n)
    {
        if (n == 0)
        {
            return 7L;
        }

        return Convert.ToInt64(GetReduceTimePrice(n - 1) * priceQuadratic);
    }

    public long GetHireScientistPrice()
    {
        return GetHireScientistPrice(data.numberOfScientists);
    }

    /// <summary>
    /// Counting starts at one scientist costing 3000; the second costs 3900 and the third 5070.
    /// </summary>
    private long GetHireScientistPrice(int n)
    {
        if (n == 1)
        {
            return 3000L;
        }

        return Convert.ToInt64(GetHireScientistPrice(n - 1) * priceQuadratic);
    }

    public bool CanReduceTime()
    {
        // Allowed while the base time minus one second is still at least 0.2.
        return data.time - 1f >= reduceTimeValue;
    }

    /// <summary>
    /// Adds the bonus of every prestige level below the current one; prestige 3 gives 20 + 30 + 40
    /// = 90.
    /// </summary>
    public int GetTotalPercentIncreaseOfPoints()
    {
        var prestige = Player.Instance.prestige;
        var n = 0;

        for (var i = 0; i < Player.Instance.prestige; i++)
        {
            n += GetPercentIncreaseOfPoints(i);
        }

        return n;
    }

    public int GetPercentIncreaseOfPoints(int n)
    {
        return incomePercentPercent + n * incomePercentIncreasePerEachPrestige;
    }

    private void AddPointsAnimation(float productionIncrease)
    {
        // The gain is shown with a leading minus, matching the remaining-points counter that
        // falls.
        var amount = $"-{productionIncrease}";
        AddPointsAnimation(pointsAdded, pointsAddingAnimation, amount, addingPointsAnimationOffset);

        if (PanelManager.Instance.IsPanelVisible(Panel.AllCars))
        {
            AddPointsAnimation(Singleton<ProductionPanel>.Instance.pointsAdded,
                Singleton<ProductionPanel>.Instance.pointsAddingAnimation, amount,
                additionalOffset);
        }

        if (PanelManager.Instance.IsPanelVisible(Panel.Scientists))
        {
            AddPointsAnimation(Singleton<ScientistsPanel>.Instance.pointsAdded,
                Singleton<ScientistsPanel>.Instance.pointsAddingAnimation, amount,
                additionalOffset);
        }
    }

    /// <summary>
    /// Pulls the group back by the offset and tweens it forward over one second, fading it out
    /// during the second half.
    /// </summary>
    private void AddPointsAnimation(TextMeshProUGUI tmp, CanvasGroup cg, string amount, Vector3 offset)
    {
        cg.transform.position -= offset;
        cg.alpha = 1;
        tmp.text = amount;
        cg.transform.DOBlendableMoveBy(offset, 1f).SetEase(Ease.Linear);
        cg.DOFade(0, 0.5f).SetDelay(0.5f).SetEase(Ease.Linear);
    }
    /// <summary>
    /// Turns offline seconds into cycles' worth of points; 70 seconds over a 7-second cycle with a
    /// gain of 3 adds 30. Returns 0 when nothing is in development.
    /// </summary>
    public int GetAndAddPointsInOfflineTime(int sessionTimeInSeconds)
    {
        if (data.unlockingIsInProgress == false) return 0;

        int addedPointsDuringOfflineTime =
            Convert.ToInt32(sessionTimeInSeconds / (data.time * Singleton<QuickUpgrades>.Instance.GetUpgrade(QuickUpgradeType.CarDevelopmentTime)) * GetPointsAdded());
        data.points += addedPointsDuringOfflineTime;

        developmentIsInProgress = true;
        return addedPointsDuringOfflineTime;
    }

    public float GetAddingPointsProgress()
    {
        // Otherwise returns elapsed wall time as a fraction of the cycle; the result is not
        // clamped, so it can pass 1.
        if (data.unlockingIsInProgress == false) return 1f;
        
        var currentTime = Player.DateTimeUtcNow().Subtract(startTimeUnlockingInDateTime).TotalSeconds;
        var totalTime = (endTimeUnlockingInDateTime - startTimeUnlockingInDateTime).TotalSeconds;
        
        float value = (float) (currentTime / totalTime);
        return value;
    }
}
