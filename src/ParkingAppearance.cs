/*
 * Draws the parking on screen from Parking's state. Level sprites come from Resources by index.
 * Starting an upgrade runs UpdateUpgradingUI, which builds a timer with crystal-skip and ad
 * buttons and updates it every second, lowering the skip price as the upgrade advances.
 * OnFinishUpgrading destroys the timer and redraws the parking, its car count and its full label.
 */
using System.Collections;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The car park on the screen: its look for the level, the count of cars, the "full" label, the
/// sale bar and the upgrade timer.
/// </summary>
public class ParkingAppearance : MonoBehaviour
{
    public Parking parking;
    public GameObject upgradeButton;
    public SpriteRenderer graphicsContainer;
    public GameObject upgradingContainer;
    public GameObject timer;
    public ParkingProgressbar progressbar;
    public TextMeshProUGUI numberOfCarsText;
    public GameObject parkingIsFullLabel;

    [HideInInspector]
    public GameObject timerContainer;

    private Text fullTimerText;
    private TextMeshProUGUI textMeshTime;
    /// <summary>
    /// Seconds between timer updates, also passed to the pay button's coroutine.
    /// </summary>
    private float time = 1f;

    /// <summary>
    /// Levels are stored from 0, the look from 1.
    /// </summary>
    public int appearanceLevel => GetParkingAppearanceLevel(parking.level + 1);

    /// <summary>
    /// Caps a look at maxLevel: with maxLevel 5, a stored level of 5 asks for look 6 and gets 5.
    /// </summary>
    public int GetParkingAppearanceLevel(int level)
    {
        return Mathf.Min(level, parking.maxLevel);
    }

    /// <summary>
    /// The thumbnail of the next level (the current one at the top level), as the upgrade panel picks it.
    /// </summary>
    public Sprite GetNextBuildingSprite()
    {
        // At stored level 1 this reads index min(3, maxLevel) - 2 = 1; at the top level one more
        // is subtracted.
        return Resources.LoadAll<Sprite>("Sprites/Parking/Thumbnails of parkings")[GetParkingAppearanceLevel(parking.level + 2) - 2 - (parking.IsAtMaxLevel() ? 1 : 0)];
    }

    void Start()
    {
        UpdateAppearance();
        HideProgressbar();
    }

    public void UpdateAppearance()
    {
        Sprite[] sprites = Resources.LoadAll<Sprite>("Sprites/Parking/Parkings");
        // A look beyond the loaded sprites leaves the current sprite in place.
        if (appearanceLevel - 1 < sprites.Length)
        {
            graphicsContainer.sprite = sprites[appearanceLevel - 1];
        }
    }

    public void UpdateNumberOfCarsAndParkingCapacity()
    {
        numberOfCarsText.text = parking.parkingCars.Count + "/" + parking.NumberOfParkingSpots();
    }

    public void UpdateParkingIsFullLabel()
    {
        parkingIsFullLabel.SetActive(!parking.HasFreeParkingSpots());
    }

    public void ShowProgressbar()
    {
        progressbar.gameObject.SetActive(true);
    }

    public void HideProgressbar()
    {
        // The bar is reset to 0 before hiding, so it starts from zero when shown again.
        progressbar.SetValue(0f);
        progressbar.gameObject.SetActive(false);
    }

    public void SetProgressbarValue(float value)
    {
        progressbar.SetValue(value);
    }

    public void UpdateUpgradingTimeLeft()
    {
        float timeLeft = parking.upgradingTimeInSeconds - parking.upgradingTimePassed;
        // The text exists only after InstantiateTimer has run, so before the first timer is built
        // this only computes the time.
        if (fullTimerText != null)
        {
            fullTimerText.text = DisplayedLeftTime.WithoutSquareBrackets(timeLeft);
        }
    }

    public void OnStartUpgrading()
    {
        // Starts the timer coroutine and places the upgrading animation in upgradingContainer,
        // which OnFinishUpgrading later clears.
        StartCoroutine(UpdateUpgradingUI());
        Instantiate(Resources.Load("Animations/Upgrading parking"), upgradingContainer.transform);
    }

    public void OnFinishUpgrading()
    {
        Destroy(timerContainer);
        UpdateAppearance();
        upgradeButton.SetActive(true);
        // Only the first child, the animation, is removed; nothing happens if there is none.
        if (upgradingContainer.transform.childCount > 0)
        {
            Destroy(upgradingContainer.transform.GetChild(0).gameObject);
        }
        UpdateNumberOfCarsAndParkingCapacity();
        UpdateParkingIsFullLabel();
    }

    private IEnumerator UpdateUpgradingUI()
    {
        upgradeButton.SetActive(false);
        InstantiateTimer();
        UpdateUpgradingTimeLeft();
        // The first update comes half a step after the first draw, then one per step until the
        // passed time reaches the total.
        yield return new WaitForSeconds(time / 2);
        while (parking.upgradingTimePassed < parking.upgradingTimeInSeconds)
        {
            UpdateUpgradingTimeLeft();
            // At 30 of 120 seconds passed the fraction is 0.25.
            SetSkipCrystalsButtonText(parking.upgradingTimePassed / parking.upgradingTimeInSeconds);
            yield return new WaitForSeconds(time);
        }
    }

    private void InstantiateTimer()
    {
        timerContainer = Instantiate(Resources.Load("Build or upgrade timer") as GameObject, timer.transform);
        var title = timerContainer.transform.Find("Frame/In progress").GetComponent<TextMeshProUGUI>();
        title.text = LocalizationManager.GetTextTranslation("Trwa modernizacja:");
        fullTimerText = timerContainer.transform.Find("Frame/Time").GetComponent<Text>();
        var skipCurrencyButton = timerContainer.transform.Find("Skip currency button").GetComponent<Button>();
        skipCurrencyButton.onClick.AddListener(parking.SkipUpgradeTime);
        textMeshTime = skipCurrencyButton.transform.Find("Skip").GetComponent<TextMeshProUGUI>();
        // The full skip price is set once, for the level being reached (parking.level + 1), before
        // the button text is first drawn.
        parking.skipCrystalsMaxPrice = Singleton<UpgradeTimeAndPrice>.Instance.AmountOfCrystalsToSkipUpgradeOfParkingOrStorehouse(parking.level + 1);
        parking.payButton = skipCurrencyButton.gameObject.AddComponent<PayButton>();
        SetSkipCrystalsButtonText(0f);
        StartCoroutine(parking.payButton.UpdateSetInteractable(PayButtonType.Crystals, time));
        var reduceButton = timerContainer.transform.Find("Reduce by 45% button").GetComponent<Button>();
        // The reduce button plays an ad first; ReduceUpgradeTime runs from the ad's callback.
        reduceButton.onClick.AddListener(delegate
        {
            Singleton<Ads>.Instance.ShowAd(delegate
            {
                parking.ReduceUpgradeTime();
            }, true);
        });
    }

    private void SetSkipCrystalsButtonText(float timePassedPercent)
    {
        // The price falls with progress, is rounded up, and is clamped between 1 and the full
        // price. With a full price of 40 and 0.75 passed it is 10, and near the end it stays at 1.
        parking.payButton.price = System.Convert.ToUInt64(Mathf.Clamp(Mathf.CeilToInt((1f - timePassedPercent) * parking.skipCrystalsMaxPrice), 1, parking.skipCrystalsMaxPrice));
        textMeshTime.text = LocalizationManager.GetTextTranslation("Pomiń") + " " + parking.payButton.price + " " + Sprites.crystalsSprite;
    }
}
