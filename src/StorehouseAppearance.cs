/*
 * Drives the look of a storehouse: picks its sprite and position from its level, and swaps the
 * building graphics for an upgrade animation and countdown timer while an upgrade runs.
 * OnStartUpgrading starts a coroutine that builds the timer UI, then refreshes the remaining time
 * and the crystal skip price once per interval until upgradingTimePassed reaches
 * upgradingTimeInSeconds. OnFinishUpgrading removes the timer and animation and restores the level
 * sprite. The Storehouse is shared state: its timing fields are read here, and its skip price and
 * pay button are written here.
 */
using System.Collections;
using System.Collections.Generic;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class StorehouseAppearance : MonoBehaviour
{
    public Storehouse storehouse;
    public GameObject upgradeButton;
    public SpriteRenderer graphicsContainer;
    public GameObject upgradingContainer;
    public GameObject timer;
    public StandAndStorehouseProgressbar storehouseProgressbar;
    public List<GameObject> positions;

    [HideInInspector]
    public GameObject timerContainer;

    private Text fullTimerText;
    private TextMeshProUGUI textMeshTime;
    /// <summary>
    /// Seconds between timer refreshes; the first refresh after the timer appears waits half of
    /// this.
    /// </summary>
    private float time = 1f;

    public void UpdateUpgradingTimeLeft()
    {
        float timeLeft = storehouse.upgradingTimeInSeconds - storehouse.upgradingTimePassed;
        // Stays null until InstantiateTimer runs, so calls made before any upgrade starts do
        // nothing.
        if (fullTimerText != null)
        {
            fullTimerText.text = DisplayedLeftTime.WithoutSquareBrackets(timeLeft);
        }
    }

    public void OnStartUpgrading()
    {
        StartCoroutine(UpdateUpgradingUI());
        graphicsContainer.gameObject.SetActive(false);
        // The animation becomes a child of upgradingContainer, which OnFinishUpgrading later
        // destroys by taking child 0.
        Instantiate(Resources.Load("Animations/Upgrading storehouse"), upgradingContainer.transform);
    }

    public void OnFinishUpgrading()
    {
        Destroy(timerContainer);
        graphicsContainer.gameObject.SetActive(true);
        UpdateAppearance();
        upgradeButton.SetActive(true);
        if (upgradingContainer.transform.childCount > 0)
        {
            Destroy(upgradingContainer.transform.GetChild(0).gameObject);
        }
    }

    public void CreateNewSubassemblyStarted()
    {
        upgradeButton.SetActive(false);
        storehouseProgressbar.gameObject.SetActive(true);
    }

    private void ReduceUpgradeTime()
    {
        storehouse.ReduceUpgradeTime();
    }

    private IEnumerator UpdateUpgradingUI()
    {
        upgradeButton.SetActive(false);
        InstantiateTimer();
        UpdateUpgradingTimeLeft();
        // The loop only refreshes the UI and never removes the timer; OnFinishUpgrading has to be
        // called for that.
        yield return new WaitForSeconds(time / 2);
        while (storehouse.upgradingTimePassed < storehouse.upgradingTimeInSeconds)
        {
            UpdateUpgradingTimeLeft();
            SetSkipCrystalsButtonText(storehouse.upgradingTimePassed / storehouse.upgradingTimeInSeconds);
            yield return new WaitForSeconds(time);
        }
    }

    /// <summary>
    /// The picture of the next level (the current one at the top level), as the upgrade panel picks it.
    /// </summary>
    public Sprite GetNextBuildingSprite()
    {
        // At max level the +1 and -1 cancel, so the current level's sprite is returned; at level 5
        // below max it is level 6's.
        return GetStorehouseSprite(storehouse.level + 1 - (storehouse.IsAtMaxLevel() ? 1 : 0));
    }

    public Sprite GetStorehouseSprite(int level)
    {
        var startingLevel = 21;
        var storageCrawlerLevel = 15;
        var storageRAKLevel = 12;
        int spriteLevel;
        int index;
        // Level bands: 0–20 use sheet 1 with index = level, 21–35 sheet 2, 36–47 sheet 3, 48 and
        // above sheet 4. For level 40, 40 - 21 - 15 gives index 4 in "Storehouse 3"; the index
        // must exist in that sheet.
        if (level < startingLevel)
        {
            index = level;
            spriteLevel = 1;
        }
        else if (level < startingLevel + storageCrawlerLevel)
        {
            index = level - startingLevel;
            spriteLevel = 2;
        }
        else if (level < startingLevel + storageCrawlerLevel + storageRAKLevel)
        {
            index = level - startingLevel - storageCrawlerLevel;
            spriteLevel = 3;
        }
        else
        {
            index = level - startingLevel - storageCrawlerLevel - storageRAKLevel;
            spriteLevel = 4;
        }
        return Resources.LoadAll<Sprite>("Sprites/Storehouse/Storehouse " + spriteLevel)[index];
    }

    private void SkipUpgradeTime()
    {
        storehouse.SkipUpgradeTime();
    }

    private void SetPosition()
    {
        foreach (var position in positions)
        {
            // Position names are parsed as integers, so a non-numeric name throws. The first entry
            // in list order whose number is at least the level wins; if none does, the position
            // stays as it was.
            if (storehouse.level <= System.Convert.ToInt32(position.name))
            {
                graphicsContainer.gameObject.transform.position = position.transform.position;
                break;
            }
        }
    }

    private void InstantiateTimer()
    {
        timerContainer = Instantiate(Resources.Load("Build or upgrade timer") as GameObject, timer.transform);
        var title = timerContainer.transform.Find("Frame/In progress").GetComponent<TextMeshProUGUI>();
        title.text = LocalizationManager.GetTextTranslation("Trwa modernizacja:");
        fullTimerText = timerContainer.transform.Find("Frame/Time").GetComponent<Text>();
        var skipCurrencyButton = timerContainer.transform.Find("Skip currency button").GetComponent<Button>();
        skipCurrencyButton.onClick.AddListener(SkipUpgradeTime);
        textMeshTime = skipCurrencyButton.transform.Find("Skip").GetComponent<TextMeshProUGUI>();
        // The full skip price is taken for level + 2.
        storehouse.skipCrystalsMaxPrice = Singleton<UpgradeTimeAndPrice>.Instance.AmountOfCrystalsToSkipUpgradeOfParkingOrStorehouse(storehouse.level + 2);
        storehouse.payButton = skipCurrencyButton.gameObject.AddComponent<PayButton>();
        // Percent 0 sets the button to the full maximum price before the countdown starts.
        SetSkipCrystalsButtonText(0);
        StartCoroutine(storehouse.payButton.UpdateSetInteractable(PayButtonType.Crystals, time));
        timerContainer.transform.Find("Reduce by 45% button").GetComponent<Button>().onClick.AddListener(() => { Singleton<Ads>.Instance.ShowAd(ReduceUpgradeTime, true); });
    }

    public void CreateNewSubassemblyFinished()
    {
        // Reset before hiding so the bar starts empty the next time a subassembly begins.
        storehouseProgressbar.SetValue(0);
        storehouseProgressbar.gameObject.SetActive(false);
        upgradeButton.SetActive(true);
    }

    private void SetSkipCrystalsButtonText(float percent)
    {
        // Price is ceil((1 - percent) * max), clamped to 1..max. With max 50 at 30% progress it is
        // 35; at 99% ceil(0.5) gives 1, and the clamp keeps it from reaching 0.
        storehouse.payButton.price = System.Convert.ToUInt64(Mathf.Clamp(Mathf.CeilToInt((1F - percent) * storehouse.skipCrystalsMaxPrice), 1, storehouse.skipCrystalsMaxPrice));
        textMeshTime.text = LocalizationManager.GetTextTranslation("Pomiń") + " " + storehouse.payButton.price + " " + Sprites.crystalsSprite;
    }

    public void UpdateAppearance()
    {
        graphicsContainer.sprite = GetStorehouseSprite(storehouse.level);
        SetPosition();
    }
}
