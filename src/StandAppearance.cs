/*
 * Keeps one stand's on-screen look in step with the state, level and timing fields of its Stand:
 * active buttons and graphics, the level sprite, the lamp's position and animator flags, and a
 * countdown panel while building or upgrading. VisualizeState is the central refresh, and Start
 * runs it with UpdateAppearance one frame later. In the Building and Upgrading states
 * VisualizeState creates the construction animator, which UpdateBuildingUI and UpdateUpgradingUI
 * wait for. Those coroutines create the timer, then once per animationsDuration refresh the
 * remaining time, skip price and animation phase until the passed time reaches the total.
 * InstantiateTimer sets timerText and skipCrystalsCountText for later updates.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity adds an Animator if one is missing, so the GetComponent call in Start finds the animator
/// that carries the lamp flags and the perfect subassembly bool.
/// </summary>
[RequireComponent(typeof(Animator))]
public class StandAppearance : MonoBehaviour
{
    public SpriteRenderer buildingAppearance;
    public GameObject createStandButton;
    public GameObject upgradeButton;
    public GameObject workButton;
    public GameObject timer;
    public GameObject graphics;
    public GameObject repairButton;
    public StandAndStorehouseProgressbar progressbar;
    public Stand stand;
    public GameObject buildingAndUpgradingContainer;
    public QuickButtons quickButtons;
    public GameObject lamp;
    /// <summary>
    /// Indexed by (level + 1) / 5 in SetLampPosition, so one entry is needed per five levels: level
    /// 3 gives index 0, and level 4 gives index 1.
    /// </summary>
    public List<GameObject> lampPositions;
    public WorkerAnimation workerAnimation;

    /// <summary>
    /// Sets the timer refresh interval; half of it is the delay before the first refresh, and twice
    /// it is the completion particles' lifetime.
    /// </summary>
    private float animationsDuration = 1f;
    [HideInInspector]
    public GameObject timerContainer;
    [HideInInspector]
    public GameObject buildingAndUpgradingAnimationContainer;
    private Text timerText;
    private Animator standAnimator;
    private Animator buildingAndUpgradingAnimator;
    private TextMeshProUGUI skipCrystalsCountText;

    public IEnumerator DestroyTimerContainer()
    {
        if (timerContainer == null)
        {
            yield return null;
        }

        Destroy(timerContainer);
    }

    public IEnumerator ShowParticlesOfCompleting()
    {
        // The particles are parented to the construction container and destroyed after two
        // animationsDuration, which is 2 seconds with the default value.
        GameObject particles = Instantiate(Resources.Load("Animations/Particles of completing"), buildingAndUpgradingContainer.transform) as GameObject;

        yield return new WaitForSeconds(animationsDuration * 2);

        Destroy(particles);
    }

    public IEnumerator PlayPerfectSubassemblyAnimation()
    {
        string perfectSubassembly = "perfect subassembly";
        // The bool stays true for only 0.1 seconds and is then cleared, so a later call can set it
        // again.
        standAnimator.SetBool(perfectSubassembly, true);

        yield return new WaitForSeconds(0.1f);

        standAnimator.SetBool(perfectSubassembly, false);
    }

    private void SetLampPosition()
    {
        int interval = 5;

        lamp.transform.position = lampPositions[(stand.level + 1) / interval].transform.position;
    }

    private void HiddenOrBuildingState()
    {
        createStandButton.SetActive(false);
        upgradeButton.SetActive(false);
        workButton.SetActive(false);
        graphics.SetActive(false);
    }

    public void InstantiateBuildingAndUpgradingAnimation()
    {
        buildingAndUpgradingAnimationContainer = Instantiate(Resources.Load("Animations/Building and upgrading stand animator"), buildingAndUpgradingContainer.transform) as GameObject;
        buildingAndUpgradingAnimator = buildingAndUpgradingAnimationContainer.GetComponent<Animator>();
    }

    private void InstantiateTimer()
    {
        timerContainer = Instantiate(Resources.Load("Build or upgrade timer"), timer.transform) as GameObject;
        TextMeshProUGUI progressBarText = timerContainer.transform.Find("Frame/In progress").GetComponent<TextMeshProUGUI>();

        // A stand in neither progress state keeps the label's text from the prefab.
        if (stand.buildingInProgress)
        {
            progressBarText.text = I2.Loc.LocalizationManager.GetTextTranslation("Trwa budowa:");
        }
        else if (stand.upgradingInProgress)
        {
            progressBarText.text = I2.Loc.LocalizationManager.GetTextTranslation("Trwa modernizacja:");
        }

        timerText = timerContainer.transform.Find("Frame/Time").GetComponent<Text>();


        Button button = timerContainer.transform.Find("Skip currency button").GetComponent<Button>();
        button.onClick.AddListener(delegate { stand.SkipUpgradeTime(); });

        skipCrystalsCountText = button.transform.Find("Skip").GetComponent<TextMeshProUGUI>();

        // Skipping a build has a fixed maximum of 3 crystals, while an upgrade's maximum comes
        // from UpgradeTimeAndPrice for the level being reached (level + 1).
        stand.skipCrystalsMaxPrice = stand.buildingInProgress ? 3 : Singleton<UpgradeTimeAndPrice>.Instance.AmountOfCrystalsToSkipUpgradeOfStand(stand.level + 1);
        // The PayButton is added at runtime and stored on the stand, because
        // SetSkipCrystalsButtonText writes the current skip price into it.
        stand.payButton = button.gameObject.AddComponent<PayButton>();

        // With no time passed, the displayed price starts at the full maximum.
        SetSkipCrystalsButtonText(0f);

        StartCoroutine(stand.payButton.UpdateSetInteractable(PayButtonType.Crystals, animationsDuration));

        Button button2 = timerContainer.transform.Find("Reduce by 45% button").GetComponent<Button>();
        // The time reduction runs only inside the callback handed to ShowAd.
        button2.onClick.AddListener(delegate {
            Singleton<Ads>.Instance.ShowAd(delegate {
                stand.ReduceUpgradeTime();
            }, true); });
    }


    public void HideProgressbar()
    {
        progressbar.NormalSprites();
        progressbar.SetValue(0f);
        progressbar.gameObject.SetActive(false);
    }

    private void ReadyProductionOrNoMaterialsState()
    {
        createStandButton.SetActive(false);
        upgradeButton.SetActive(true);
        workButton.SetActive(true);
        graphics.SetActive(true);
    }

    public void HideQuickButtons()
    {
        quickButtons.Hide();
    }

    public void ShowProgressbar()
    {
        progressbar.gameObject.SetActive(true);
    }

    public void ShowQuickButtons()
    {
        quickButtons.Show();
    }

    /// <summary>
    /// Each call in the Building or Upgrading state instantiates another construction animation
    /// container. With updateQuickButtons false, the quick buttons keep their current visibility,
    /// while the lamp and repair button are still refreshed.
    /// </summary>
    public void VisualizeState(bool updateQuickButtons = true)
    {
        switch (stand.state)
        {
            case StandState.Hidden:
                HiddenOrBuildingState();
                break;
            case StandState.Available:
                createStandButton.SetActive(true);
                upgradeButton.SetActive(false);
                workButton.SetActive(false);
                graphics.SetActive(false);
                break;
            case StandState.Building:
                HiddenOrBuildingState();
                InstantiateBuildingAndUpgradingAnimation();
                break;
            case StandState.Upgrading:
                HiddenOrBuildingState();
                InstantiateBuildingAndUpgradingAnimation();
                break;
            case StandState.Ready:
                ReadyProductionOrNoMaterialsState();
                break;
            case StandState.Production:
                ReadyProductionOrNoMaterialsState();
                break;
            case StandState.NoMaterials:
                ReadyProductionOrNoMaterialsState();
                break;
            // Broken, and any other state not listed, leaves the buttons and graphics as they
            // were.
            default:
                break;
        }

        if (updateQuickButtons)
        {
            UpdateQuickButtons();
        }
        UpdateLamp();
        SetRepairButtonActive();
    }

    private void UpdateLamp()
    {
        // The lamp shows in Ready, Production, NoMaterials, Broken and any unlisted state.
        lamp.SetActive(
            stand.state != StandState.Available
            && stand.state != StandState.Hidden
            && stand.state != StandState.Building
            && stand.state != StandState.Upgrading);

        string greenPulse = "green pulse";
        string greenYellowFlash = "green yellow flash";
        string redPulse = "red pulse";
        string redFlash = "red flash";
        // All four flags are cleared first, so at most one is true after this method.
        standAnimator.SetBool(greenPulse, false);
        standAnimator.SetBool(greenYellowFlash, false);
        standAnimator.SetBool(redPulse, false);
        standAnimator.SetBool(redFlash, false);

        // The chain sets priority. For example, a NoMaterials stand that will soon need
        // maintenance gets the green yellow flash, not the red pulse, and a Ready stand stays
        // green whatever its maintenance status.
        if (stand.state == StandState.Production
            || stand.state == StandState.Ready)
        {
            standAnimator.SetBool(greenPulse, true);
        }
        else if (stand.state == StandState.Broken)
        {
            standAnimator.SetBool(redFlash, true);
        }
        else if (stand.StandWillSoonRequireMaintenance())
        {
            standAnimator.SetBool(greenYellowFlash, true);
        }
        else if (stand.state == StandState.NoMaterials)
        {
            standAnimator.SetBool(redPulse, true);
        }
    }

    public void SetRepairButtonActive()
    {
        bool standWillSoonRequireMaintenance = stand.StandWillSoonRequireMaintenance();

        repairButton.SetActive(standWillSoonRequireMaintenance);

        // The tutorial step is offered only when the repair button is shown and
        // ProductionController permits tutorials.
        if (standWillSoonRequireMaintenance && Singleton<ProductionController>.Instance.canShowTutorial)
        {
            Singleton<Tutorial>.Instance.TryToShow(TutorialStep.RepairOfStand, null, 0f);
        }
    }

    private IEnumerator VisualizeStateAndUpdateAppearanceInNextFrame()
    {
        yield return null;

        VisualizeState();
        UpdateAppearance();
    }

    private void Start()
    {
        standAnimator = GetComponent<Animator>();
        StartCoroutine(VisualizeStateAndUpdateAppearanceInNextFrame());
    }

    public void UpdateQuickButtons()
    {
        if (stand.state == StandState.NoMaterials)
        {
            ShowQuickButtons();
        }
        else
        {
            HideQuickButtons();
        }
    }

    /// <summary>
    /// The picture of the build or upgrade panel, as BuildOrUpgradeStandPanel picks it.
    /// </summary>
    public Sprite GetNextBuildingSprite()
    {
        // An unbuilt stand starts at index 1, and a built one starts at its level. One is
        // subtracted at level maxLevel - 1 and above: with maxLevel 5, level 4 gives index 3 and
        // level 2 gives index 2.
        int spriteIndex = stand.WasBuilt() ? stand.level : 1;
        return Resources.LoadAll<Sprite>("Sprites/Stands/stand " + stand.number.ToString())[spriteIndex - (stand.level >= stand.maxLevel - 1 ? 1 : 0)];
    }

    public void UpdateAppearance()
    {
        // At maxLevel the sprite is left unchanged, but the lamp is still repositioned.
        if (stand.level < stand.maxLevel)
        {
            buildingAppearance.sprite = Resources.LoadAll<Sprite>("Sprites/Stands/stand " + stand.number.ToString())[stand.level];
        }

        SetLampPosition();
    }

    public void UpdateBuildingTimeLeft()
    {
        // Reads the Stand's counters directly, so it shows whatever time the Stand has recorded.
        // It does nothing before InstantiateTimer has set timerText.
        float timeLeft = stand.finalBuildingTimeInSeconds - stand.buildingTimePassed;

        if (timerText != null)
        {
            timerText.text = DisplayedLeftTime.WithoutSquareBrackets(timeLeft);
        }
    }

    public void UpdateUpgradingTimeLeft()
    {
        float timeLeft = stand.upgradingTimeInSeconds - stand.upgradingTimePassed;

        if (timerText != null)
        {
            timerText.text = DisplayedLeftTime.WithoutSquareBrackets(timeLeft);
        }
    }

    private void SetSkipCrystalsButtonText(float timePassedPercent)
    {
        // The price is the unpassed fraction of the maximum, rounded up and clamped between 1 and
        // the maximum. With a maximum of 3: half passed gives ceil(1.5) = 2, 90% passed gives 1,
        // and fully passed gives 0, which is raised to 1.
        stand.payButton.price = System.Convert.ToUInt64(Mathf.Clamp(Mathf.CeilToInt((1f - timePassedPercent) * stand.skipCrystalsMaxPrice), 1, stand.skipCrystalsMaxPrice));
        skipCrystalsCountText.text = I2.Loc.LocalizationManager.GetTextTranslation("Pomiń") + " " + stand.payButton.price + " " + Sprites.crystalsSprite;
    }

    public IEnumerator UpdateBuildingUI()
    {
        InstantiateTimer();
        UpdateBuildingTimeLeft();

        // This delay leaves the first text from the call above on screen for half an interval
        // before the loop starts.
        yield return new WaitForSeconds(animationsDuration / 2);

        // The animator comes from InstantiateBuildingAndUpgradingAnimation, which VisualizeState
        // calls for the Building state. Until it exists, the loop's phase update would have no
        // animator to use.
        while (buildingAndUpgradingAnimator == null)
        {
            yield return null;
        }

        // The loop ends as soon as the passed time reaches the total, so the last displayed values
        // come from the previous tick.
        while (stand.buildingTimePassed < stand.finalBuildingTimeInSeconds)
        {
            UpdateBuildingTimeLeft();
            SetSkipCrystalsButtonText(stand.buildingTimePassed / stand.finalBuildingTimeInSeconds);
            UpdateBuildingAndUpgradingAnimation(stand.buildingTimePassed, stand.finalBuildingTimeInSeconds);

            yield return new WaitForSeconds(animationsDuration);
        }
    }

    public void UpdateBuildingAndUpgradingAnimation(float time, float maximumTime)
    {
        int amountOfFramesInAnimation = 3;
        // With a 90-second total, each of the three phases lasts 30 seconds: time 0 gives phase 1,
        // time 45 gives floor(1.5) + 1 = 2, and time 89 gives 3.
        int animationFrame = (int)Mathf.Floor(time / (maximumTime / amountOfFramesInAnimation)) + 1; // +1 because the first frame is a non-animated state of object
        buildingAndUpgradingAnimator.SetInteger("phase", animationFrame);
    }

    /// <summary>
    /// Mirrors UpdateBuildingUI but uses the upgrade time fields, so the skip price and phases
    /// follow upgrade progress.
    /// </summary>
    public IEnumerator UpdateUpgradingUI()
    {
        InstantiateTimer();
        UpdateUpgradingTimeLeft();

        yield return new WaitForSeconds(animationsDuration / 2);

        while (buildingAndUpgradingAnimator == null)
        {
            yield return null;
        }

        while (stand.upgradingTimePassed < stand.upgradingTimeInSeconds)
        {
            UpdateUpgradingTimeLeft();
            SetSkipCrystalsButtonText(stand.upgradingTimePassed / stand.upgradingTimeInSeconds);
            UpdateBuildingAndUpgradingAnimation(stand.upgradingTimePassed, stand.upgradingTimeInSeconds);

            yield return new WaitForSeconds(animationsDuration);
        }
    }
}
