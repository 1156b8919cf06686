/*
 * Runs one production stand. It counts taps toward a target and times production cycles and worker
 * shifts with coroutines. It also handles building, upgrading, powering and resetting the stand,
 * and keeps its sprites and info window up to date. The stand's saved state lives in data, while
 * coins, hero models and the worker pool (kumpel) come from gameManager. A button press or
 * auto-production calls oneShift, whose coroutine calls Tap until productionTaps reaches
 * productionTapsNeeded, and SetWorkResultProportion ends each timed cycle and books its income.
 * Awake must run before Start because it wires the buttons and sets the delegate Start invokes;
 * OnEnable runs between the two and relinks a saved worker to its hero model.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public partial class Stand : MonoBehaviour
{
    /// <summary>
    /// Stand index, limited to 0–24 in the Inspector. It selects this stand's entries in
    /// playerData.machineModels, productModels and PowerContainer.standSprites (ID and ID + 1), and
    /// picks the per-stand branches in GrowConveyor and DefaultConveyor.
    /// </summary>
    [Range(0f, 24f)]
    public byte ID;
    /// <summary>
    /// Tap adds one to it per call and ResetTapping sets it back to zero.
    /// </summary>
    private short hashID;
    /// <summary>
    /// Layers that the cursor raycast in SetWorkResultProportion tests against; the mask is also
    /// passed on to SpawnDiamonds.
    /// </summary>
    public LayerMask clickMask;
    public TextMeshProUGUI lockedInfoText;
    public Text incomeValue;
    public TextMeshProUGUI productionSpeedValue;
    public TextMeshProUGUI coolerEnergyValue;
    public TextMeshProUGUI maxIncomeValue;
    public TextMeshProUGUI maxProductionSpeedValue;
    public TextMeshProUGUI upgradeCostValue;
    public Text upgradeTimeValue;
    public TextMeshProUGUI powerCostValue;
    public Text powerTimeValue;
    public TextMeshProUGUI upgradeButtonValue;
    public TextMeshProUGUI powerButtonValue;
    public TextMeshProUGUI resetButtonValue;

    public GameObject UIStandInfo;
    public GameObject lockedInfo;
    public Button infoButton;
    public Button upgradeButton;
    public Button powerButton;
    public Button resetButton;
    public GameObject processBarGO;
    public Image progressBar;
    public SpriteRenderer baseSprite;
    public SpriteRenderer upgradedBaseSprite;
    public SpriteRenderer machineSprite;
    public SpriteRenderer stageOneSprite;
    public SpriteRenderer stageTwoSprite;
    public SpriteRenderer lockedSprite;

    public int firstUpgradeTimeInSec = 60;
    public int secondUpgradeTimeInSec = 600;
    public int thirdUpgradeTimeInSec = 1800;
    public int firstUpgradeCost = 2250;
    public int secondUpgradeCost = 15000;
    public int thirdUpgradeCost = 30000;

    /// <summary>
    /// Variation sets indexed by currentSprite. UpdateBase and GrowStand read
    /// baseVariations[currentSprite], so that array must hold more entries than currentSprite ever
    /// reaches. CurrentSpriteUpdate wraps currentSprite by the length of stageOneVariations.
    /// </summary>
    public Sprite[] baseVariations;
    public Sprite[] upgradedBaseVariations;
    public Sprite[] machineVariations;
    public Sprite[] stageOneVariations;
    public Sprite[] stageTwoVariations;
    public Sprite powerOnMachineSprite;
	public Sprite powerOffMachineSprite;

    /// <summary>
    /// Saved state of this stand: bought, power and production flags, costs and times, worker,
    /// perks and conveyor values. Most methods read and write it directly.
    /// </summary>
    public StandData data;
    public DataManager dataManager;
    private HeroTracker _heroTracker;
    private OfflineIncomeManager oim;
    public Transform popUpParent;
    GameManager gameManager;
    AudioManager audioManager;
    public Animator animator;
    public CoinAnimation coinAnim;
    public LevelLoader levelLoader;

    #region Conditions
    private bool conveyorReady;
    /// <summary>
    /// Set by OnMouseDown on a bought stand; the next FixedUpdate deactivates the animator's object
    /// and clears the flag again.
    /// </summary>
    [HideInInspector]
    public bool clickOffset;
    /// <summary>
    /// Starts false. PowerOn sets it, and PowerOn or powerOff clear it, always together with
    /// data.sPowerState. oneShift starts a shift, and ProgressIndicatorValue starts a cycle, only
    /// while it is true.
    /// </summary>
    private bool hasPower = false;
    public bool HasPower { get { return hasPower; } }

    /// <summary>
    /// True from the moment a build is paid for until ChangeStateOfObjects flips the bought state.
    /// While it is set, OnMouseDown starts no further build and OfflineIncomeInCreation reports no
    /// offline income.
    /// </summary>
    public bool buildingInProgress = false;
    public bool upgradingInProgress = false;
    public bool isProductionModuleOnline = false;
    public bool isProductionOverdriveFinished = false;
    public bool isProductionCardAttached = false;

    /// <summary>
    /// Makes BuildingTimer add the build time to data.buildingTimePassed once per build;
    /// OnMouseDown clears it when a build starts. upgradingTimeCounted does the same for
    /// UpgradeTimer.
    /// </summary>
    private bool buildingTimeCounted;
    private bool upgradingTimeCounted;

    private ProductModel currentProduct;
    private Worker runtimeInitWorker;

    private HeroModel heroModel;
    /// <summary>
    /// True while a production cycle is being timed, with clickPos.y holding the Time.time at which
    /// the cycle started. SetWorkResultProportion clears it once the cycle's time has passed.
    /// </summary>
    public bool punchingActive = false;
    /// <summary>
    /// SetWorkResultProportion checks production only while this is true. Start clears it, and the
    /// first call after that sets it back through StandLockController.
    /// </summary>
    [ExposeProperty] public bool show = false;
    private bool running = false;
    public bool clicked = false;
    /// <summary>
    /// Not a plain screen position: x keeps the mouse x from OnMouseDown or 0, and y is reused as
    /// the start time of the current production cycle.
    /// </summary>
    private Vector2 clickPos;

    /// <summary>
    /// Recomputed by OfflineIncomeInCreation: true once the game is loaded and no build is running.
    /// </summary>
    [System.NonSerialized] public bool isOfflineIncome = false;
    #endregion

    #region Components
    private Animator animUI;
    private GameObject testGroup;
    private GameObject productGO;
    public Sprite productIcon;
    #endregion

    #region Worker
    public Worker worker;
    private Animation fade;
    private GameObject g;
    private GameObject heroGO;
    [HideInInspector]
    public SpriteRenderer heroSprite;

    private float hTemp;
    private double attractionTemp;
    private byte conveyorSpeed = 16;
    public byte ConveyorSpeed { get { return conveyorSpeed; } }
    private byte defaultSpeed;

    private int temp_wage;
    private int wageSum;
    #endregion

    #region Levels
    /// <summary>
    /// Upgrade level, raised by one per upgradeLevel call. It drives the wall thresholds in
    /// GrowConveyor, the split count, the machine sprite tier (0, 1–3, 4–6), the extra base sprite
    /// from level 5 and the overdrive animator controller from level 5.
    /// </summary>
    private short currentLevel = 0;
    public short CurrentLevel { get { return currentLevel; } }
    /// <summary>
    /// Index into the sprite variation arrays. CurrentSpriteUpdate advances it and UpdateBase reads
    /// it.
    /// </summary>
    private byte currentSprite = 0;
    #endregion

    #region Production
    /// <summary>
    /// Taps done in the current cycle and the count that completes it. Tap, FixedUpdate and the
    /// reset button set the first back to zero.
    /// </summary>
    public int productionTaps;
    public int productionTapsNeeded;
    #endregion

    #region  PerkUnlockRelated
    /// <summary>
    /// When true and isSplitPerkActive is false, ProductSplit sets splitProductCount from
    /// currentLevel every second while the production module is online.
    /// </summary>
    public bool isSplitEnabled = false;
    private bool isSplitPerkActive;
    public int splitProductCount = 1;
    #endregion

    #region Initialization
    /// <summary>
    /// Caches the singletons and wires the buttons once. Unity calls Awake before OnEnable and
    /// Start, so both find gameManager and the delegate already set.
    /// </summary>
    void Awake()
    {
        CreateUI();

        audioManager = AudioManager.instance;
        gameManager = GameManager.Instance;
        oim = Singleton<OfflineIncomeManager>.Instance;
        _heroTracker = Singleton<HeroTracker>.Instance;

        // Start invokes this delegate, so it has to be assigned here before Start runs.
        StartProductAddValueCalculation = StartProductAddValueCalculationInternal;
    }

    /// <summary>
    /// Reapplies saved state whenever the stand is enabled. A bought stand gets its default
    /// conveyor values and may begin a production cycle, a saved worker is relinked to its hero
    /// model, and the walls are refreshed for the current level.
    /// </summary>
    void OnEnable()
    {
        if (data.sBoughtState)
        {
            DefaultConveyor();
            ProgressIndicatorValue();
        }

        // A worker ID of 0 means no worker. The loop does not stop at the first match, so if
        // several models report the ID the last one wins. The chosen model gets data.worker, and
        // data.worker takes skills and appearance from the model's current worker.
        if (data.worker.ID != 0)
            foreach (HeroModel model in gameManager.heroModels)
            {
                if (model.WorkerWithID(data.worker.ID))
                {
                    heroModel = model;
                    model.worker = data.worker;
                    data.worker.currentSkills = heroModel.currentWorker.currentSkills;
                    data.worker.UnlockableSkills = heroModel.currentWorker.UnlockableSkills;
                    data.worker.Appearance = heroModel.currentWorker.Appearance;
                    worker = data.worker;
                }
            }
        // Runs for unbought stands too, so walls and tracker usage follow currentLevel on every
        // enable.
        GrowConveyor();
    }
    #endregion
    #region Tap
    /// <summary>
    /// Adds one tap toward the cycle target and, on reaching it, ends the worker's work and zeroes
    /// the count. Example with productionTapsNeeded 3: 2 taps become 3, and 3 &gt;= 3, so
    /// TryToFinishWorkOfWorker runs and the count returns to 0.
    /// </summary>
    public void Tap(bool useBuffs)
    {
        hashID += 1;
        // Uses <= so that a count already equal to the target still takes one more tap and
        // completes the cycle; a count above the target is ignored.
        if ((productionTaps <= productionTapsNeeded))
        {
            productionTaps += 1;

            if (productionTaps >= productionTapsNeeded)
            {
                TryToFinishWorkOfWorker();
                ResetTapping();

                // Only stands with data.ID 3 or 13 and auto-tap on start the AutoTabShiftDelay
                // coroutine after a completed cycle.
                if (data.sAutoTab && (data.ID == 3 || data.ID == 13))
                {
                    StartCoroutine(AutoTabShiftDelay());
                }
            }
			// Plays only with useBuffs set and the stand on screen as FixedUpdate last found it.
			// Random.Range with int bounds excludes the upper bound, so one of Machine0 to
			// Machine5 plays on animator layer 1.
			if (isOnScreen && useBuffs)
			{
                animator.Play("Machine" + UnityEngine.Random.Range(0, 6), 1);
            }
        }
    }
    #endregion
    #region Hero placement
    /// <summary>
    /// Spawns the hero object, binds the hero model at data.hModelID to this stand and takes that
    /// model's current worker. workSpeed is the Off_2 perk multiplier plus the worker's
    /// CoolerAttraction, e.g. 1.0 + 0.2 = 1.2, and AttractionValue scales
    /// productionProgressQuotient by it. The offline income label is refreshed last.
    /// </summary>
    public void SetHero()
    {
        heroGO = Instantiate(gameManager.HeroGO);

        heroModel = gameManager.heroModels[data.hModelID];
        heroModel.SetWorkerOnStand(ID, gameManager.GetComponent<SkillSystem>());
        worker = heroModel.currentWorker;

        heroGO.GetComponent<Hero>().worker = heroModel.currentWorker;

        // Puts the hero 1.6 units left of and 3.5 units below the stand's position;
        // SetWorkerOfStand uses the same offset.
        heroGO.transform.position = transform.position - new Vector3(1.6f, 3.5f);

        workSpeed = PerkManager.ActionTimeMultiplier((int)Perks.Off_2, ID) + heroModel.currentWorker.CoolerAttraction;
        AttractionValue = workSpeed * productionProgressQuotient;
        // With the worker's conversation skill active, data.IncomePerTap gets twice the stand's
        // IncomePerTap (50 becomes 100); otherwise it gets the plain value.
        data.IncomePerTap = worker.ConversationSkillActivated ? IncomePerTap * 2 : IncomePerTap;
        OfflineIncomeInCreation();
    }

    /// <summary>
    /// Same steps as SetHero, but the hero model index comes from the argument instead of
    /// data.hModelID, and the offline income label is not refreshed.
    /// </summary>
    public void ObfHeroSetter(int hModelID)
    {
        heroGO = Instantiate(gameManager.HeroGO);

        heroModel = gameManager.heroModels[hModelID];
        heroModel.SetWorkerOnStand(ID, gameManager.GetComponent<SkillSystem>());
        worker = heroModel.currentWorker;

        heroGO.GetComponent<Hero>().worker = heroModel.currentWorker;

        heroGO.transform.position = transform.position - new Vector3(1.6f, 3.5f);

        workSpeed = PerkManager.ActionTimeMultiplier((int)Perks.Off_2, ID) + heroModel.currentWorker.CoolerAttraction;
        AttractionValue = workSpeed * productionProgressQuotient;
        data.IncomePerTap = worker.ConversationSkillActivated ? IncomePerTap * 2 : IncomePerTap;
    }
    #endregion
    #region Stand Training
    /// <summary>
    /// Finds the hero model whose current worker sits on this stand with the stand worker's ID. It
    /// copies that worker's set skills onto the stand's worker, hands the stand's worker to the
    /// model, and recomputes workSpeed with the speed and conveyor bonuses plus the skill
    /// difference.
    /// </summary>
    public void TempTraining()
    {
        foreach (HeroModel h in gameManager.heroModels)
        {
            if (h.currentWorker.StandID == ID && h.currentWorker.ID == data.worker.ID)
            {
                // The loop runs over UnlockableSkills.Length but indexes currentSkills on both
                // workers, so both skill arrays need at least that many entries. A zero level on
                // the model's worker leaves the stand worker's level in place.
                for (int i = 0; i < h.currentWorker.UnlockableSkills.Length; i++)
                {
                    if (h.currentWorker.currentSkills[i] != 0)
                        worker.currentSkills[i] = h.currentWorker.currentSkills[i];
                }
                float workSpeedAndBonus = PerkManager.ActionTimeMultiplier((int)Perks.Off_2, ID);
                // Must be computed before the model's worker is replaced just below; afterwards
                // both sides are the same worker and the difference is zero. Example: usage 1.3 vs
                // 1.1 and attraction 0.5 vs 0.4 give 0.3. If worker already is the model's current
                // worker, as SetHero leaves it, the result is zero anyway.
                float extraFromSkill = worker.CoolerEnergyUsage - h.currentWorker.CoolerEnergyUsage + worker.CoolerAttraction - h.currentWorker.CoolerAttraction;
                h.currentWorker = worker;
                workSpeed = workSpeedAndBonus + (ProductionSpeedBonus + ConveyorBonus) + extraFromSkill;
            }
        }
    }

    /// <summary>
    /// Undoes TempTraining. The model's current worker gets the saved skills from data.worker back,
    /// and workSpeed is rebuilt from the perk multiplier, CoolerAttraction and the two bonuses,
    /// without the skill difference.
    /// </summary>
    public void RestoreStandOfTemporaryTraining()
    {
        foreach (HeroModel heroMd in gameManager.heroModels)
        {
            if (heroMd.currentWorker.StandID == ID && heroMd.currentWorker.ID == data.worker.ID)
            {
                // This local shadows the worker field, so the stand's own worker field is not
                // changed here.
                Worker worker = heroMd.currentWorker;
                worker.currentSkills = data.worker.currentSkills;
                heroMd.currentWorker = worker;

                workSpeed = PerkManager.ActionTimeMultiplier((int)Perks.Off_2, ID) + worker.CoolerAttraction
                    + ProductionSpeedBonus + ConveyorBonus;
            }
        }
    }
    #endregion
    #region Production Time Control

    /// <summary>
    /// Sum of two energy multipliers, one looked up by the stand ID and one by the Off_1 perk
    /// value, e.g. 0.9 + 0.1 = 1.0. oneShiftHelper scales every tap's wait by it.
    /// </summary>
    float EnergyMultiplier()
    {
        return (PerkManager.EnergyTimeMultiplier(ID) + PerkManager.EnergyTimeMultiplier((int)Perks.Off_1));
    }

    /// <summary>
    /// Starts a production shift only when powered, then calls ProductionPower whether or not a
    /// shift started.
    /// </summary>
    public void oneShift()
    {
        if (HasPower)
        {
            // Started by name, so StopCoroutine with the same name can stop it. Each call starts
            // another instance, so repeated presses run several side by side.
            StartCoroutine("oneShiftHelper");
        }

        ProductionPower();
    }

    /// <summary>
    /// Taps on the worker's behalf, one tap per shiftTime, until the count reaches the target, the
    /// worker is gone, or the worker is training; then asks the worker to finish.
    /// </summary>
    private IEnumerator oneShiftHelper()
    {
        // Tap zeroes the count when it reaches the target, so the condition holds again after a
        // full cycle. The loop therefore keeps running cycles until the worker is null or
        // training, or the target is 0 or less.
        while (productionTaps < productionTapsNeeded && worker != null && !worker.trains)
        {
            // Seconds per tap, recomputed each pass so perk or energy changes apply to the next
            // tap. Example: basicProductionSpeed 2 × EnergyMultiplier 1.0 × perk multiplier 0.5 =
            // 1 second.
            float shiftTime = basicProductionSpeed * EnergyMultiplier() * PerkSpeedAtOneShiftMultiplier();
            if(Singleton<OfflineIncomeManager>.Instance.isSpeedUpOn())
            {
                // With speed-up on, one wait covers all remaining taps. With a target of 10, 4
                // taps done and 1 second per tap, it waits 6 seconds.
                float speedUp = (productionTapsNeeded - productionTaps) * shiftTime;
                yield return new WaitForSeconds(speedUp);
                // Checked again because the worker can leave or start training during the wait; no
                // taps are added in that case.
                if (worker != null && !worker.trains)
                {
                    // Taps once for each tap left, so the counter reaches the target. Tap resets
                    // the counter when it gets there.
                    int tapsLeft = productionTapsNeeded - productionTaps;
                    for (int t = 0; t < tapsLeft; t++)
                        Tap(true);
                }
            }
            else
            {
                yield return new WaitForSeconds(shiftTime);
                if (worker != null && !worker.trains)
                    Tap(true);
            }
        }
        // Reached however the loop ends, including when the worker is now null or training.
        TryToFinishWorkOfWorker();
    }

    /// <summary>
    /// Starts at 1. When both the higher-quality perk and its performance data exist, it multiplies
    /// by their ProductionSpeedMultiplier, so 0.8 makes every shift tap 20% sooner. A null perk
    /// leaves 1.
    /// </summary>
    public float PerkSpeedAtOneShiftMultiplier()
	{
		float val = 1f;

		if (data.higherQualityPerk?.performance != null)
			val *= data.higherQualityPerk.performance.ProductionSpeedMultiplier;

		return val;
	}
	#endregion

	#region External Events
	public void ReadyToTab()
	{

	}

    /// <summary>
    /// Ends the current cycle's tap count. Called by Tap at the target, by FixedUpdate and by the
    /// reset button.
    /// </summary>
    public void ResetTapping()
    {
        hashID = 0;
        productionTaps = 0;
    }
    #endregion
    #region Conveyor
    /// <summary>
    /// Compares currentLevel with a per-stand threshold and passes the result to the right or left
    /// wall setter. Every stand except 3 also reports the result to the hero tracker, if there is
    /// one. Example: stand 9 at level 1 passes false, at level 2 true.
    /// </summary>
    public void GrowConveyor()
    {
        // Thresholds: stands 3 and 4 use the right wall from level 1, 9 the right from 2, 11 the
        // left from 1, 16 the left from 2 and 17 the left from 3; other IDs do nothing.
        if (ID == 3)
        {
			SetVisibleRightWall(currentLevel >= 1);
		}
		else if (ID == 4)
        {
			var perc = currentLevel >= 1;
			SetVisibleRightWall(perc);
			_heroTracker?.RegisterConviceUsageInStand(ID, perc);
        }
        else if (ID == 9)
        {
			var perc = currentLevel >= 2;
			SetVisibleRightWall(perc);
			_heroTracker?.RegisterConviceUsageInStand(ID, perc);
        }
        else if (ID == 11)
        {
			var perc = currentLevel >= 1;
			SetVisibleLeftWall(perc);
			_heroTracker?.RegisterConviceUsageInStand(ID, perc);
        }
        else if (ID == 16)
        {
			var perc = currentLevel >= 2;
			SetVisibleLeftWall(perc);
			_heroTracker?.RegisterConviceUsageInStand(ID, perc);
        }
		else if (ID == 17)
		{
			var perc = currentLevel >= 3;
			SetVisibleLeftWall(perc);
			_heroTracker?.RegisterConviceUsageInStand(ID, perc);
		}
	}

	/// <summary>
	/// Only for bought stands. Stand 3 gets speed factor 10 and width 5, stand 4 gets 13 and 4, and
	/// stands 9, 11, 16 and 17 get 14 and 4; other IDs keep their values. ResetBuyWithAllData sets
	/// both to 0.
	/// </summary>
	public void DefaultConveyor()
    {
        if (data.sBoughtState)
        {
            if (ID == 3)
            {
                data.CSpeedFactor = 10;
                data.CWidth = 5;
            }
            else if (ID == 4)
            {
                data.CSpeedFactor = 13;
                data.CWidth = 4;
            }
            else if (ID == 9)
            {
                data.CSpeedFactor = 14;
                data.CWidth = 4;
            }
            else if (ID == 11)
            {
                data.CSpeedFactor = 14;
                data.CWidth = 4;
            }
            else if (ID == 16)
            {
                data.CSpeedFactor = 14;
                data.CWidth = 4;
            }
            else if (ID == 17)
            {
                data.CSpeedFactor = 14;
                data.CWidth = 4;
            }
        }
    }
#endregion
    #region Product Calculation
    /// <summary>
    /// Updates income and attraction after a completed cycle, only for stands with data.ID 3 and
    /// 13. When the following stand is unlocked, it raises AttractionValue by a fixed step and sets
    /// IncomePerSec to incomePerTap / productionProgressTime + heroAttractionTemp, e.g. 30 / 2 +
    /// 0.5 = 15.5.
    /// </summary>
    public void ProductIncomeCalc()
    {
        if (data.ID == 3)
        {
            if (UnlockManager.sStand4 > 0)
            {
                // Added on every call, so AttractionValue grows by one step per completed cycle
                // while the unlock holds.
                AttractionValue += 0.1662f;
                data.IncomePerSec = incomePerTap / productionProgressTime + heroAttractionTemp;
                totalValue = data.IncomePerSec;
            }
            else
            {
                totalValue = data.IncomePerSec;
                // Assigned rather than added, so this branch drops any steps the other branch
                // added.
                AttractionValue = productionProgressQuotient + heroAttractionTemp;
            }
        }

        if (data.ID == 13)
        {
            if (UnlockManager.sStand14 > 0)
            {
                AttractionValue += 0.1428f;
                data.IncomePerSec = incomePerTap / productionProgressTime + heroAttractionTemp;
                totalValue = data.IncomePerSec;
            }
            else
            {
                totalValue = data.IncomePerSec;
                AttractionValue = productionProgressQuotient + heroAttractionTemp;
            }
        }
    }

    void StartProductAddValueCalculationInternal()
    {
        StartCoroutine(ProductAddValueCalculation());
    }

    /// <summary>
    /// Set in Awake to StartProductAddValueCalculationInternal and invoked once from Start.
    /// </summary>
    System.Action StartProductAddValueCalculation;

    /// <summary>
    /// Runs once per second of scaled time while gameManager.IsRunning is true; the first check
    /// that finds it false ends the loop, and nothing here restarts it. While the production module
    /// is online, each pass sets ProductAddValue to 1 and updates the split count.
    /// </summary>
    IEnumerator ProductAddValueCalculation()
    {
        while (gameManager.IsRunning)
        {
            ProductUnlockCheck();
            if (isProductionModuleOnline)
            {
                data.ProductAddValue = 1;
                ProductSplit();
            }
            yield return new WaitForSeconds(1);
        }
    }

    /// <summary>
    /// Maps level to the split count: levels 0–2 give 1, 3–6 give 2, 7–10 give 3 and 11–14 give 4
    /// (level 8 gives 3). Levels above 14 keep the last value.
    /// </summary>
    void ProductSplit()
    {
        if (isSplitEnabled && !isSplitPerkActive)
        {
            switch (currentLevel)
            {
                case 0: splitProductCount = 1; break;
                case 1: splitProductCount = 1; break;
                case 2: splitProductCount = 1; break;
                case 3: splitProductCount = 2; break;
                case 4: splitProductCount = 2; break;
                case 5: splitProductCount = 2; break;
                case 6: splitProductCount = 2; break;
                case 7: splitProductCount = 3; break;
                case 8: splitProductCount = 3; break;
                case 9: splitProductCount = 3; break;
                case 10: splitProductCount = 3; break;
                case 11: splitProductCount = 4; break;
                case 12: splitProductCount = 4; break;
                case 13: splitProductCount = 4; break;
                case 14: splitProductCount = 4; break;
                default: break;
            }
        }
    }

    #endregion


    #region Visuals
    /// <summary>
    /// Starts the once-per-second product loop and picks the hero model on this stand. The loop
    /// does not break, so the last match wins.
    /// </summary>
    public void Start()
    {
        // With show false, the first SetWorkResultProportion call only switches it back on through
        // StandLockController, so cycle checks begin with the call after that.
        show = false;
        StartProductAddValueCalculation();
        foreach (HeroModel model in gameManager.heroModels)
        {
            if (model.StandID == ID)
            {
                heroModel = model;
            }
        }
    }

    /// <summary>
    /// Runs every physics step. It clears a cycle whose count sits exactly at its target,
    /// deactivates the animator object after a click, refreshes isOnScreen and, for stand 3, ties
    /// the animator speed to the production speed.
    /// </summary>
    private void FixedUpdate()
    {
        // The > 0 test stops a target of 0 from calling ResetTapping on every step.
        if (productionTaps> 0 &&productionTaps == productionTapsNeeded)
			ResetTapping();

		if (data.sBoughtState)
        {
            if (clickOffset)
            {
                animator.gameObject.SetActive(false);
                clickOffset = false;
            }
		}

		// A bought stand is tested by its base sprite, an unbought one by its locked sprite.
		if (data.sBoughtState)
		{
			isOnScreen = BoundsOnScreen(baseSprite.bounds);
		}
		else
		{
			isOnScreen = BoundsOnScreen(lockedSprite.bounds);
		}

		if (isOnScreen && ID == 3)
        {
            // Equals 1 / (basicProductionSpeed + 0.7). With 1.3 the result is 60 / 2 / 60 = 0.5,
            // so the animation runs at half speed. The division is floating point because the
            // divisor is.
            animator.speed = (60 / (basicProductionSpeed + 0.7f)) / 60;
        }
    }



    /// <summary>
    /// Wires every button listener once, from Awake; a second call would add each listener again.
    /// Listeners run in the order added, so the click sound plays before the window toggle, and
    /// oneShift or upgradeLevel runs before the cost texts and colours refresh.
    /// </summary>
    private void CreateUI()
    {
        var animHash = Animator.StringToHash("IsOpened");
        // Hash of this stand's object, which lets DisplayStand close every other stand's info
        // window and leave this one.
        var goHash = gameObject.GetHashCode();
        // Captured once in Awake; every open moves the info window back to this first position.
        var initPos = UIStandInfo.transform.position;

        infoButton.onClick.AddListener(PlayButtonClickSound);
        infoButton.onClick.AddListener(() => DisplayStand.PlayCloseOptionAllButOne(goHash));
        // Toggles the IsOpened animator flag. On open, the window becomes the front popup and its
        // start position is stored as the last closed position. On close, it moves to whatever
        // last closed position DisplayStand holds.
        infoButton.onClick.AddListener(() =>
        {
            var animVal = !animUI.GetBool(animHash);
            animUI.SetBool(animHash, animVal);
            if (animVal)
            {
                DisplayStand.PopupFront = UIStandInfo.transform;
                DisplayStand.LastClosedStandInfo = initPos;
                UIStandInfo.transform.position = initPos;
            }
            else
            {
                UIStandInfo.transform.position = DisplayStand.LastClosedStandInfo;
            }
        }
        );

        // The power button starts a shift through oneShift, then refreshes the power cost label
        // and the button colour.
        powerButton.onClick.AddListener(() => oneShift());
        powerButton.onClick.AddListener(() => { UpdateUpgradePower(gameObject); });
        powerButton.onClick.AddListener(() => PowerCostButtonTextColor(powerButton.gameObject));

        // These listeners run even when upgradeLevel spends nothing, so the sprite update, colour
        // refresh and both sounds happen on every press.
        upgradeButton.onClick.AddListener(() => upgradeLevel());
        upgradeButton.onClick.AddListener(() => UpdateUpgradePower(gameObject));
        upgradeButton.onClick.AddListener(() => CurrentSpriteUpdate());
        upgradeButton.onClick.AddListener(() => PowerCostButtonTextColor(upgradeButton.gameObject));
        upgradeButton.onClick.AddListener(PlayUpgradingFinishSound);
        upgradeButton.onClick.AddListener(PlayOnReadySound);

        resetButton.onClick.AddListener(() => ResetTapping());
    }

    /// <summary>
    /// Fills the info window from data and the hero model's current worker, so heroModel must be
    /// set, then has gameManager.sums recompute its totals. Speed is shown as 1 / time, so a
    /// 2-second cycle shows 0.5.
    /// </summary>
    void UpdateStandInfoWindow()
    {
        incomeValue.text = data.IncomePerSec.ToAdaptiveFormat();
        productionSpeedValue.text = (1 / productionProgressTime).ToAdaptiveFormat();
        coolerEnergyValue.text = heroModel.currentWorker.CoolerEnergyUsage.ToAdaptiveFormat();
        maxIncomeValue.text = incomePerTap.ToAdaptiveFormat();
        maxProductionSpeedValue.text = (1 / basicProductionSpeed).ToAdaptiveFormat();

        // Upgrade cost is data.UpgradeCost × (perk multiplier + the worker's CoolerUpgrade), e.g.
        // 1000 × (0.9 + 0.05) = 950. upgradeLevel charges the same amount.
        upgradeCostValue.text = (data.UpgradeCost * (PerkManager.UpgradeCostMultiplier(ID) + heroModel.currentWorker.CoolerUpgrade)).ToAdaptiveFormat();
        upgradeTimeValue.text = ((double)data.UpgradeTime).ToAdaptiveTimeFormat();
        // The power cost multiplier drops by 0.1 when the worker's id is 6 and its skills[1] is
        // not zero, e.g. 200 × (1.0 − 0.1) = 180.
        powerCostValue.text = (data.PowerCost * (PerkManager.PowerCostMultiplier(ID) +(heroModel.currentWorker.id == 6 && heroModel.currentWorker.skills[1]!=0 ? -0.1f:0))).ToAdaptiveFormat();
        powerTimeValue.text = ((double)(data.PowerTime)).ToAdaptiveTimeFormat();

        upgradeButtonValue.text = (data.UpgradeCost * (PerkManager.UpgradeCostMultiplier(ID) + heroModel.currentWorker.CoolerUpgrade)).ToAdaptiveFormat();
        powerButtonValue.text = (data.PowerCost * (PerkManager.PowerCostMultiplier(ID) + (heroModel.currentWorker.id == 6 && heroModel.currentWorker.skills[1] != 0 ? -0.1f : 0))).ToAdaptiveFormat();

        resetButtonValue.text = data.ResetCost.ToAdaptiveFormat();

        gameManager.sums.Sum();
    }

    bool isOnScreen;
    /// <summary>
    /// Time.time of the last full CheckStandInfo pass, used to run it at most every 0.2 seconds.
    /// </summary>
    float lastStandInfoUpdateTime;

    /// <summary>
    /// Projects the corners of the bounds to screen pixels and reports any overlap with the screen,
    /// so a partly visible stand counts. With min.x −50 and max.x 30 the stand is visible; with
    /// max.x −1 it is not.
    /// </summary>
    private static bool BoundsOnScreen(Bounds bounds)
    {
        Vector3 min = Camera.main.WorldToScreenPoint(bounds.min);
        Vector3 max = Camera.main.WorldToScreenPoint(bounds.max);
        return max.x > 0.0 && min.x < Screen.width && max.y > 0.0 && min.y < Screen.height;
    }
    /// <summary>
    /// While the stand is on screen, checks the info window at most every 0.2 seconds. It closes
    /// the window when the base sprite's top-right corner is left of the screen, below 120 pixels,
    /// or while DisplayStand reports movement; otherwise it refreshes the texts of an open window.
    /// </summary>
    private void CheckStandInfo()
    {
        // Example: after an update at 10.0, it returns until Time.time is past 10.2, and at
        // exactly 10.2 it still returns.
        if (!isOnScreen || lastStandInfoUpdateTime + 0.2f >= Time.time)
            return;

        lastStandInfoUpdateTime = Time.time;
        Vector2 screenPosTemp = Camera.main.WorldToScreenPoint(baseSprite.bounds.max);
        if (infoButton.gameObject.activeInHierarchy)
        {
			var animValue = animUI.GetBool("IsOpened");

            if ((screenPosTemp.x < 0.0) || (screenPosTemp.y < 120.0) || handlers.DisplayStand.s_move)
            {
                animUI.SetBool("IsOpened", false);
                DisplayStand.StandInfoOpenedIndicator = 0;
                UIStandInfo.transform.position = DisplayStand.LastClosedStandInfo;
            }
            else if (animValue)
                UpdateStandInfoWindow();
        }
    }

    /// <summary>
    /// During a running cycle, sets the bar to elapsed time / cycle time, so 1.5 of 3 seconds fills
    /// half; once elapsed time passes the cycle time, it leaves the bar alone. With no cycle
    /// running and both production and power on, it starts one.
    /// </summary>
    private void ProgressIndicatorValue()
    {
        if (punchingActive)
        {
            if (Time.time - clickPos.y <= productionProgressTime)
            {
                progressBar.fillAmount = (Time.time - clickPos.y) / productionProgressTime;
            }
        }
        else
        {
            if (data.sMProdState && HasPower)
            {
                punchingActive = true;
                running = true;
                // Cycle length is the base speed scaled by the stand's action-time multiplier,
                // e.g. 2 × 0.75 = 1.5 seconds.
                productionProgressTime = basicProductionSpeed * (PerkManager.ActionTimeMultiplier(ID));
                clickPos.x = 0;
                clickPos.y = Time.time;
            }
            else if (punchingActive)
            {
                punchingActive = false;
                running = false;
                clickPos.x = 0;
                clickPos.y = Time.time;
                ResetHeroPosition();
            }
        }
    }

    private void ResetHeroPosition()
    {
        if (heroSprite.flipX)
            heroSprite.flipX = false;
    }
    #endregion
    #region Magic Numbers


    /// <summary>
    /// Only sets show; SetWorkResultProportion calls it with true.
    /// </summary>
    public void StandLockController(bool offsetPercent)
    {
        show = offsetPercent;
    }
    #endregion
    #region Production Calculation
    /// <summary>
    /// Completes a timed production cycle once its time has passed, but only while show is set and
    /// the base sprite's top-right corner is on screen; off screen, a finished cycle waits. With
    /// none of speed-up, cursor over the stand, or auto-production with power, the bar is simply
    /// cleared. After any completion, stands 3 and 13 can drop a diamond when their perk is set.
    /// </summary>
    public void SetWorkResultProportion()
    {
        if (show)
        {
            Vector2 screenPos = Camera.main.WorldToScreenPoint(baseSprite.bounds.max);
            Vector2 mouseScreenPos = Input.mousePosition;
            if ((screenPos.x > 0.0) && (screenPos.x < Screen.width) &&
            (screenPos.y > 0.0) && (screenPos.y < Screen.height))
            {
                // A zero-direction ray tests only the point under the cursor, so hit is true when
                // a collider on clickMask lies there.
                RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(mouseScreenPos), Vector2.zero, Mathf.Infinity, clickMask);

                if (punchingActive)
                {
                    // Example: a cycle started at 5.0 that lasts 1.5 seconds completes at
                    // Time.time 6.5 or later.
                    if (Time.time >= clickPos.y + productionProgressTime)
                    {
                        // Image.fillAmount is clamped to 1, so adding 1 always shows a full bar.
                        progressBar.fillAmount += 1;
                        punchingActive = false;

                        MachineModel machine = data.GetMachine();

                        // Priority order: speed-up books the income without a tap, the cursor over
                        // the stand also calls Tap, and auto-production with power books income
                        // and starts a shift. Each of these runs ProductIncomeCalc first, so
                        // IncomePerSec is current when the payout is accumulated.
                        if (Singleton<OfflineIncomeManager>.Instance.isSpeedUpOn())
                        {
                            ProductIncomeCalc();

                            if (data.sAutoMProd) oneShift();
                            if (!UnlockManager.sRestDataCollect && DataCollect.Instance)
                                DataCollect.Instance.AccumulateCPSPayout(data.IncomePerSec, gameObject);
                        }
                        else if (hit)
                        {
                            ProductIncomeCalc();

                            if (data.sAutoMProd) oneShift();

                            Tap(true);

                            if (!UnlockManager.sRestDataCollect && DataCollect.Instance)
                                DataCollect.Instance.AccumulateCPSPayout(data.IncomePerSec, gameObject);
                        }

                        else if (data.sAutoMProd && HasPower)
                        {
                            ProductIncomeCalc();
                            oneShift();
                        }
                        else
                        {
                            // Without speed-up, cursor or auto-production the cycle still ends,
                            // but nothing is booked and the bar returns to empty.
                            progressBar.fillAmount = 0;
                        }

                        // Each check succeeds with probability 0.05, once per completed cycle.
                        if (PerkUnlockManager.jaw && data.ID == 3 && RandomHelper.randomBooleanWithProbability(0.05f))
                        {
                            gameManager.playerData.particleSystemScriptComponen.SpawnDiamonds(1, transform.position, clickMask);
                        }
                        if (PerkUnlockManager.Diamond && data.ID == 13 && RandomHelper.randomBooleanWithProbability(0.05f))
                        {
                            gameManager.playerData.particleSystemScriptComponen.SpawnDiamonds(1, transform.position, clickMask);
                        }
                    }
                }
            }
        }
        else { StandLockController(true); }
    }
    #endregion
    void PlayButtonClickSound()
    {
        audioManager.Play("ButtonClickUI");
    }
    #region Upgrades
    /// <summary>
    /// Buys one level when coins cover data.UpgradeCost × (perk multiplier + CoolerUpgrade), e.g.
    /// 2000 × (1.0 − 0.1) = 1800. In both branches currentLevel rises at once and the same amount
    /// is charged.
    /// </summary>
    void upgradeLevel()
    {
        if (gameManager.playerCoins >= (data.UpgradeCost * (PerkManager.UpgradeCostMultiplier(ID) + heroModel.currentWorker.CoolerUpgrade)))
        {
            // The speed-up branch neither checks nor sets upgradingInProgress. It also refreshes
            // the walls and doubles IncomePerTap for a worker with the conversation skill.
            if (oim.isSpeedUpOn())
            {
                currentLevel += 1;
                GrowConveyor();
                TabSwitch();
                gameManager.playerCoins -= (data.UpgradeCost * (PerkManager.UpgradeCostMultiplier(ID) + heroModel.currentWorker.CoolerUpgrade));
                gameManager.sums.Sum();

                if (worker.ConversationSkillActivated)
                    data.IncomePerTap = incomePerTap * 2;

                // With the chance returned by customers for UpCus, TabSwitch runs a second time
                // and applies the same currentLevel again.
                if (RandomHelper.randomBooleanWithProbability(customers((int)customer.UpCus)))
                    TabSwitch();
            }
            else if (!upgradingInProgress)
            {
                // Set before the coroutine starts so UpgradeTimer finds the upgrade still running
                // when its wait ends. In this class only reset clears it, which also blocks
                // further timed upgrades.
                upgradingInProgress = true;
                currentLevel += 1;
                upgradingTimeCounted = false;
                StartCoroutine(UpgradeTimer(data.UpgradeTime, (int)data.UpgradeTime));
                TabSwitch();
                gameManager.playerCoins -= (data.UpgradeCost * (PerkManager.UpgradeCostMultiplier(ID) + heroModel.currentWorker.CoolerUpgrade));
                gameManager.sums.Sum();
                data.upgradingTimePassed = 0;
            }
        }
    }

    /// <summary>
    /// Moves this stand's machine and product models to currentLevel, then updates the product
    /// child's sprite order and sprite and the animator controller.
    /// </summary>
    void TabSwitch()
    {
        gameManager.playerData.machineModels[ID].SetMachine(currentLevel);
        gameManager.playerData.productModels[ID].SetProduct(currentLevel);

        // Cached after the first search, which looks for a child named Product under the stand's
        // last child.
        productGO = productGO != null ? productGO :
            ChildrenDepthResearch.ResearchChild(transform.GetChild(transform.childCount - 1).gameObject, "Product");

        // One above the machine's order so the product draws in front; a machine at 4 puts the
        // product at 5.
        productGO.GetComponent<SpriteRenderer>().sortingOrder =
            (machineSprite.sortingOrder + 1);

        ChildrenDepthResearch.ResearchChild(transform.gameObject, "Product", data.GetProduct());

        // Levels from 5 up use the overdrive controller, lower levels the normal one.
        animator.runtimeAnimatorController = currentLevel >= 5 ? gameManager.PowerContainer.powerAnimatorControllerOverdrive : gameManager.PowerContainer.powerAnimatorController;
    }

    /// <summary>
    /// Waits upgradeTime seconds (no wait at 0 or less), then adds passedTime to
    /// data.upgradingTimePassed once if the upgrade is still running. The caller passes the time
    /// truncated to int, so 90.7 seconds adds 90. If reset clears upgradingInProgress during the
    /// wait, nothing is added.
    /// </summary>
    IEnumerator UpgradeTimer(float upgradeTime, int passedTime)
    {
        if (upgradeTime > 0)
        {
            yield return new WaitForSeconds(upgradeTime);
        }
        if (upgradingInProgress && !upgradingTimeCounted)
        {
            data.upgradingTimePassed += passedTime;
            upgradingTimeCounted = true;
        }
    }

    public void UpgradeMachineSpriteNormal()
    {
        machineSprite.sprite = data.sPowerState ? powerOnMachineSprite : powerOffMachineSprite;
        stageOneSprite.sprite = null;
    }

    public void UpgradeMachineSpriteTierOne()
    {
        machineSprite.sprite = data.sPowerState ? powerOnMachineSprite : powerOffMachineSprite;
        stageOneSprite.sprite = data.sPowerState ? data.sMachine2.MachineOnSprite : data.sMachine2.MachineOffSprite;
    }

    /// <summary>
    /// Sets the stage-two sprite but leaves stage one as it was.
    /// </summary>
    public void UpgradeMachineSpriteTierTwo()
    {
        machineSprite.sprite = data.sPowerState ? powerOnMachineSprite : powerOffMachineSprite;
        stageTwoSprite.sprite = data.sPowerState ? data.sMachine3.MachineOnSprite : data.sMachine3.MachineOffSprite;
    }

    /// <summary>
    /// Picks the machine stage by level (0, 1–3, 4–6) and advances currentSprite, then updates the
    /// base. Levels above 6 change no machine sprite but still reach UpdateBase.
    /// </summary>
    public void CurrentSpriteUpdate()
    {
        if (currentLevel == 0)
        {
            UpgradeMachineSpriteNormal();
            currentSprite = 0;
        }
        else if (currentLevel == 1 || currentLevel == 2 || currentLevel == 3)
        {
            // Cycles through the length of stageOneVariations, so 3 entries give 0 → 1 → 2 → 0.
            // The 4–6 branch uses the same length.
            if (currentSprite < stageOneVariations.Length - 1)
                currentSprite += 1;
            else
                currentSprite = 0;
            stageOneSprite.sprite = data.sPowerState ? data.sMachine2.MachineOnSprite : data.sMachine2.MachineOffSprite;
            stageTwoSprite.sprite = null;
        }
        else if (currentLevel == 4 || currentLevel == 5 || currentLevel == 6)
        {
            if (currentSprite < stageOneVariations.Length - 1)
                currentSprite += 1;
            else
                currentSprite = 0;
            UpgradeMachineSpriteTierTwo();
        }
        UpdateBase();
    }

    /// <summary>
    /// From level 5 both the upgraded base and the normal base are shown; below it, only the normal
    /// base. currentSprite keeps its value across the call.
    /// </summary>
    public void UpdateBase()
    {
        if (currentLevel >= 5)
        {
            upgradedBaseSprite.enabled = true;
            // Saves currentSprite so the wrap below only changes which upgraded base is picked;
            // the saved value is restored at the end.
            hTemp = currentSprite;
            // Wraps when currentSprite is at or past the last index. With 3 entries, index 2 gives
            // 2 + 1 > 2, so entry 0 is used.
            if (currentSprite + 1 > upgradedBaseVariations.Length-1)
			{
				currentSprite = 0;
			}
            upgradedBaseSprite.sprite = upgradedBaseVariations[currentSprite];
            baseSprite.enabled = true;
            baseSprite.sprite = baseVariations[(int)hTemp];
            currentSprite = (byte)hTemp;
        }
        else
        {
            baseSprite.enabled = true;
            upgradedBaseSprite.enabled = false;
            baseSprite.sprite = baseVariations[currentSprite];
        }
    }
    #endregion
    #region Power
    /// <summary>
    /// Toggles the stand's power for a price, only while data.sBuySt is false. Turning on needs the
    /// discounted power cost, e.g. 200 × (1.0 − 0.1) = 180, then charges it and starts the
    /// animator. Turning off also charges the power cost. The window texts update afterwards unless
    /// withUIUpdate is false.
    /// </summary>
    void PowerOn(bool withUIUpdate = true)
    {
        if (gameManager.playerCoins >= (data.PowerCost * (PerkManager.PowerCostMultiplier(ID) + (heroModel.currentWorker.id == 6 && heroModel.currentWorker.skills[1] != 0 ? -0.1f : 0))) && !data.sPowerState && !data.sBuySt)
        {
            hasPower = true;
            data.sPowerState = true;
            UpgradeMachineSpriteUpdate();
            gameManager.playerCoins -= (data.PowerCost * (PerkManager.PowerCostMultiplier(ID) + (heroModel.currentWorker.id == 6 && heroModel.currentWorker.skills[1] != 0 ? -0.1f : 0)));
            gameManager.sums.Sum();
            animator.enabled = true;
            animator.Play(0);
        }
        else if (gameManager.playerCoins >= (data.PowerCost * (PerkManager.PowerCostMultiplier(ID) + heroModel.currentWorker.CoolerUpgrade)) && data.sPowerState == true && !data.sBuySt)
        {
            // Turning off clears both power flags, refreshes the machine sprites, pauses the
            // animator and restores the base sprite.
            hasPower = false;
            data.sPowerState = false;
            UpgradeMachineSpriteUpdate();
            gameManager.playerCoins -= (data.PowerCost * (PerkManager.PowerCostMultiplier(ID) + (heroModel.currentWorker.id == 6 && heroModel.currentWorker.skills[1] != 0 ? -0.1f : 0)));
            gameManager.sums.Sum();
            animator.Pause();
            baseSprite.enabled = true;
            CurrentSpriteUpdate();
        }

        if(withUIUpdate)
			UpdateStandInfoWindow();
    }

    /// <summary>
    /// Same level tiers as CurrentSpriteUpdate, but currentSprite does not advance; levels above 6
    /// leave the sprites as they are.
    /// </summary>
    public void UpgradeMachineSpriteUpdate()
    {
        if (currentLevel == 0)
        {
            UpgradeMachineSpriteNormal();
        }
        else if (currentLevel == 1 ||
                currentLevel == 2 ||
                currentLevel == 3)
        {
            UpgradeMachineSpriteTierOne();
        }
        else if (currentLevel == 4 ||
                currentLevel == 5 ||
                currentLevel == 6)
        {
            UpgradeMachineSpriteTierTwo();
        }
    }

    /// <summary>
    /// Turns power off at no cost, only for a bought, powered stand without auto-production whose
    /// worker has currentSkills[1] at 0.
    /// </summary>
    void powerOff()
    {
        if ((data.sBoughtState == true) && (data.sBoughtState == true) && (data.sPowerState == true) && (data.worker.currentSkills[1] == 0) && !data.sAutoMProd)
        {
            data.sPowerState = false;
            hasPower = false;

            UpgradeMachineSpriteUpdate();
            animator.enabled = true;
            animator.Play(1);
        }
    }

    /// <summary>
    /// Refreshes the cost label of the button passed in; null or any other object does nothing. The
    /// label shows the modified cost, but the colour and fade depend on coins compared with the
    /// unmodified data cost.
    /// </summary>
    void UpdateUpgradePower(GameObject g = null)
    {
        if (g != null)
        {
            if (g == powerButton.gameObject)
            {
                powerCostValue.text = (data.PowerCost * (PerkManager.PowerCostMultiplier(ID) + (heroModel.currentWorker.id == 6 && heroModel.currentWorker.skills[1] != 0 ? -0.1f : 0))).ToAdaptiveFormat();
                if (gameManager.playerCoins >= data.PowerCost)
                { powerCostValue.color = ColorChanger.NormalFontColor; gameManager.playerData.aChanger.FadeOut(fade.GetComponent<Animation>()); }
                else
                { powerCostValue.color = ColorChanger.ErrorFontColor; gameManager.playerData.aChanger.FadeIn(fade.GetComponent<Animation>()); }
            }
            else if (g == upgradeButton.gameObject)
            {
                upgradeCostValue.text = (data.UpgradeCost * (PerkManager.UpgradeCostMultiplier(ID) + heroModel.currentWorker.CoolerUpgrade)).ToAdaptiveFormat();
                if (gameManager.playerCoins >= data.UpgradeCost)
                { upgradeCostValue.color = ColorChanger.NormalFontColor; gameManager.playerData.aChanger.FadeOut(fade.GetComponent<Animation>()); }
                else
                { upgradeCostValue.color = ColorChanger.ErrorFontColor; gameManager.playerData.aChanger.FadeIn(fade.GetComponent<Animation>()); }
            }
        }
    }

    /// <summary>
    /// Same as UpdateUpgradePower but for the button labels. It also schedules OffTextColor 1.05
    /// seconds later on every call, even for null.
    /// </summary>
    void PowerCostButtonTextColor(GameObject g = null)
    {
        if (g != null)
        {
            if (g == powerButton.gameObject)
            {
                powerButtonValue.text = (data.PowerCost * (PerkManager.PowerCostMultiplier(ID) + (heroModel.currentWorker.id == 6 && heroModel.currentWorker.skills[1] != 0 ? -0.1f : 0))).ToAdaptiveFormat();
                if (gameManager.playerCoins >= data.PowerCost)
                {
                    powerButtonValue.color = ColorChanger.NormalFontColor;
                    gameManager.playerData.aChanger.FadeOut(fade.GetComponent<Animation>());
                }
                else
                {
                    powerButtonValue.color = ColorChanger.ErrorFontColor;
                    gameManager.playerData.aChanger.FadeIn(fade.GetComponent<Animation>());
                }
            }
            else if (g == upgradeButton.gameObject)
            {
                upgradeButtonValue.text = (data.UpgradeCost * (PerkManager.UpgradeCostMultiplier(ID) + heroModel.currentWorker.CoolerUpgrade)).ToAdaptiveFormat();
                if (gameManager.playerCoins >= data.UpgradeCost)
                {
                    upgradeButtonValue.color = ColorChanger.NormalFontColor;
                    gameManager.playerData.aChanger.FadeOut(fade.GetComponent<Animation>());
                }
                else
                {
                    upgradeButtonValue.color = ColorChanger.ErrorFontColor;
                    gameManager.playerData.aChanger.FadeIn(fade.GetComponent<Animation>());
                }
            }
        }

        // Invoke by name; every press schedules its own call.
        Invoke("OffTextColor", 1.05f);
    }

    void OffTextColor()
    {
        fade.GetComponent<Animation>().Stop();
        gameManager.playerData.aChanger.FadeOut(fade.GetComponent<Animation>());
    }
    #endregion
    #region Reset
    /// <summary>
    /// Returns the stand to a fresh production state. It turns power off and clears flags, timers
    /// and options, gives data a new empty worker and perks, and calls DestroyProgressElements and
    /// data.DataReset. It then seats a pooled worker again and refreshes the texts and the saved
    /// value.
    /// </summary>
    void reset()
    {
        // Runs while data.sAutoMProd still holds its old value, so a stand with auto-production
        // keeps its power.
        powerOff();
        running = false;
        upgradingInProgress = false;
        CurrentSpriteUpdate();
        data.sAutoMProd = false;
        data.sAutoTab = false;
        data.sMProdState = false;
        punchingActive = false;
        // Empties data.worker before RespawnKumpelAtStand seats the first pooled worker assigned
        // to this stand.
        data.worker = new Worker();
        data.upgradingTimePassed = 0;
        data.buildingTimePassed = 0;
        data.WorkingOutTime = 0f;
        data.orangeOption = 0;
        data.greenOption = 0;
        data.blueOption = 0;

        data.currentPerk = new PerkLevel();
        data.performancePerk = new PerkLevel();
        data.higherQualityPerk = new PerkLevel();

        DestroyProgressElements();
        data.DataReset();

        GrowConveyor();
        RespawnKumpelAtStand();

        incomeValue.text = data.IncomePerSec.ToAdaptiveFormat();
        productionSpeedValue.text = (1 / productionProgressTime).ToAdaptiveFormat();
        coolerEnergyValue.text = heroModel.currentWorker.CoolerEnergyUsage.ToAdaptiveFormat();
        maxIncomeValue.text = incomePerTap.ToAdaptiveFormat();
        maxProductionSpeedValue.text = (1 / basicProductionSpeed).ToAdaptiveFormat();

        // Removes the saved bought flag stored under the stand ID.
        SaveDataKeeper.RemoveStandValue(ID.ToString());

        DisplayStand.StandInfoOpenedIndicator = 1;
    }

    /// <summary>
    /// Undoes a purchase. The worker goes back to the pool, and stand 3 gets its start sprites and
    /// conveyor colours back. Conveyor values and models return to level 0, pooled workers lose
    /// this stand, extra children are destroyed, and the data worker is spawned again.
    /// </summary>
    void ResetBuyWithAllData()
    {
        // Runs first, so the returned worker is already in the pool when the loop below clears
        // StandID for this stand.
        RemoveWorkerAtStand();
        if (ID == 3)
        {
            data.baseSprite = gameManager.PowerContainer.standSprites[52];
            data.machineSprite = gameManager.PowerContainer.standSprites[14];
            data.stageOneSprite = null;
            data.stageTwoSprite = null;
            gameManager.oneConveyorBg.color = gameManager.oneConveyor.color;
            gameManager.oneConveyor.color = new Color(255, 255, 255, 0);
        }

        data.powerOnSprite = gameManager.PowerContainer.standSprites[5];
        data.powerOffSprite = gameManager.PowerContainer.standSprites[6];

        data.CSpeedFactor = 0;
        data.CWidth = 0;
        gameManager.playerData.machineModels[ID].SetMachine(0);

        gameManager.playerData.productModels[ID].SetProduct(0);

        gameManager.playerData.productModels[ID].SetProduct(0);

        foreach (Worker w in gameManager.playerData.kumpel)
        {
            if (w.StandID == data.ID)
            {
                w.StandID = -1;
            }
        }

        // Stores one value in both currentProduct and data.ProductAddValue: the product model's
        // current product when sBought is set, otherwise the sample product for data.ID.
        data.ProductAddValue = currentProduct = data.sBought ? gameManager.playerData.productModels[ID].currentProduct : AssortedProductionData.SamplingProducts[data.ID];

        punchingActive = false;

        // Keeps only the last three children. DestroyImmediate lowers childCount at once; Destroy
        // only acts at the end of the frame, so this loop would never end.
        while (transform.childCount > 3)
            DestroyImmediate(transform.GetChild(0).gameObject);

        // SetWorkerOfStand spawns a hero only if this worker's ID is not 0.
        worker = data.worker;
        SetWorkerOfStand();
    }

    /// <summary>
    /// Unity calls this when the stand's collider is clicked. A bought stand only records the
    /// click. An unbought one may start a build or, while a build runs, show an advert and finish
    /// the build under speed-up.
    /// </summary>
    void OnMouseDown()
    {
        if (data.sBoughtState)
        {
            clickOffset = true;
            clickPos.x = Input.mousePosition.x;
        }
        else
        {
            // Building may start only when offline progress is ready, the coins cover the cost and
            // no build or upgrade is running. The coins are spent right away, and completion is
            // recorded by BuildingTimer.
            if ((Singleton<OfflineIncomeManager>.Instance.IsOfflineProgressReady()) && (!upgradingInProgress) && (!buildingInProgress) && (gameManager.playerCoins >= data.BuyCost))
            {
                Debug.Log("ONCLICK (! OBUY && ! BIN PROG) - BIN PROG = UPGRADING IN PROG");
                if (data.ID == 5)
                    progressBar.fillAmount = (1 * 16 / 100);

                buildingInProgress = true;
                buildingTimeCounted = false;
                StartCoroutine(BuildingTimer(data.BuyTime, (int)data.BuyTime));

                gameManager.playerCoins -= data.BuyCost;
                data.sBuySt = true;
                data.buildingTimePassed = 0;

                ChangeStateOfObjects();
                OfflineIncomeInCreation();
            }
            else
            {
                // The advert delegate is called only when one is assigned.
                if (buildingInProgress)
                {
                    if (levelLoader.DisplayAdvertisemint != null)
                        levelLoader.DisplayAdvertisemint();

                    // Under speed-up the build finishes now: ChangeStateOfObjects marks the stand
                    // bought and clears buildingInProgress.
                    if (oim.isSpeedUpOn())
                    {
                        data.buildingTimePassed = 0;
                        ChangeStateOfObjects();
                    }
                }
            }

            // Runs on every click on an unbought stand, so a click that starts a build calls it
            // twice; with buildingInProgress true, both calls leave isOfflineIncome false.
            OfflineIncomeInCreation();
        }
    }


    /// <summary>
    /// Sets isOfflineIncome. When it is true and the label exists, shows this stand's own income
    /// per second in gameManager.PlayerCPS; stands other than 3 and 13 show 0.
    /// </summary>
    void OfflineIncomeInCreation()
    {
        isOfflineIncome = gameManager.IsLoaded && !buildingInProgress;
        if (isOfflineIncome && gameManager.PlayerCPS != null)
        {
            int incomeSum = 0;
            SetOfflineIncome(ref incomeSum);
            gameManager.PlayerCPS.text = incomeSum.ToAdaptiveFormat();
        }
    }

    /// <summary>
    /// Adds this stand's income to incomeSum only when it is bought, producing and powered, and
    /// only for data.ID 3 and 13. The int cast truncates, so 25 / 2 = 12.5 adds 12.
    /// </summary>
    void SetOfflineIncome(ref int incomeSum)
    {
        if (data.sBoughtState && data.sMProdState && data.sPowerState)
        {
            if (data.ID == 3)
            {
                if (UnlockManager.sStand4 > 0)
                {
                    incomeSum += (int)((incomePerTap / productionProgressTime));
                }
                else
                {
                    incomeSum += (int)(productionProgressQuotient);
                }
            }

            if (data.ID == 13)
            {
                if (UnlockManager.sStand14 > 0)
                {
                    incomeSum += (int)((incomePerTap / productionProgressTime));
                }
                else
                {
                    incomeSum += (int)(productionProgressQuotient);
                }
            }
        }
    }

    /// <summary>
    /// Needs the production perk unlocked and the stand bought. Opens the info window at the base
    /// sprite's top-right corner when that corner is right of the left screen edge and above 120
    /// pixels, and DisplayStand is not moving.
    /// </summary>
    public void GetStandInfo()
    {
        if (PerkUnlockManager.production)
        {
            Vector2 screenPosTemp = Camera.main.WorldToScreenPoint(baseSprite.bounds.max);
            if (data.sBoughtState)
            {
                if ((screenPosTemp.x > 0.0) && (screenPosTemp.y > 120.0) && handlers.DisplayStand.s_move == false)
                {
                    UpdateStandInfoWindow();
                    DisplayStand.StandInfoOpenedIndicator = 1;
                    UIStandInfo.transform.position = new Vector2(baseSprite.bounds.max.x, baseSprite.bounds.max.y);
                }
            }
        }
    }

    #endregion
    #region Buy
    /// <summary>
    /// Shows the base sprite for currentSprite, then runs CMConstructorSetter.
    /// </summary>
    void GrowStand()
    {
        baseSprite.enabled = true;
        baseSprite.sprite = baseVariations[currentSprite];
        CMConstructorSetter();
    }

    void SetDataToWorker()
    {
        worker.StandID = ID; 
        data.worker = worker;
    }

    /// <summary>
    /// Spawns the hero object for a worker whose ID is not 0, at the usual offset, and sets its
    /// walking model from the worker's ModelID. g keeps only the latest instance, which
    /// RemoveWorkerAtStand destroys.
    /// </summary>
    public void SetWorkerOfStand()
    {
        if (worker.ID != 0)
        {
            g = Instantiate(gameManager.HeroGO);
            g.GetComponent<Hero>().worker = worker;
            g.transform.position = transform.position - new Vector3(1.6f, 3.5f);
            g.GetComponent<HeroWork>().SetTypeOfMoving(gameManager.playerData.heroModels[worker.ModelID].WalkingModel);
            testGroup = gameManager.GetComponent<WorkerMixer>().TestGroup();
            // Counts the hero only when a test group with a TestScript exists; RemoveWorkerAtStand
            // lowers the count again.
            if (testGroup != null && testGroup.GetComponent<TestScript>() != null)
                testGroup.GetComponent<TestScript>().counter += 1;
        }
    }

    /// <summary>
    /// Seats the first pooled worker whose StandID matches this stand and, by default, removes it
    /// from the pool.
    /// </summary>
    public void RespawnKumpelAtStand(bool removeWorkerFromWorkerModel = true)
    {
        foreach (Worker w in gameManager.playerData.kumpel)
            if (w.StandID == data.ID)
            {
                worker = w;
                data.worker = worker;
                SetWorkerOfStand();
                if (removeWorkerFromWorkerModel)
                    gameManager.playerData.kumpel.Remove(worker);
                // Returning right after Remove ends the foreach, so it never continues over the
                // changed collection; at most one worker is seated.
                return;
            }
    }

    /// <summary>
    /// Sends the current worker back to the pool and replaces it with an empty one whose StandID is
    /// −1. When a hero object exists, it also unassigns hero models from this stand, updates the
    /// test-group count, destroys the object and resets data.worker and IncomePerTap.
    /// </summary>
    public void RemoveWorkerAtStand()
    {
        if (worker != null)
        {
            if (data.worker != null)
            {
                // Copies the worker's skills into data.worker before the worker goes to the pool.
                data.worker.skills = worker.skills;
            }
            gameManager.playerData.kumpel.Add(worker);
            worker = new Worker();
            worker.StandID = -1;
        }
        if (g)
        {
            progressBar.fillAmount = 0;
            g.name = "KillMe";
            foreach (HeroModel heroM in gameManager.heroModels)
            {
                if (heroM.currentWorker.StandID == data.ID)
                {
                    heroM.currentWorker.StandID = -1;
                }
            }
            // data.worker is replaced only further down, so this −1 goes to the worker object it
            // held before the removal.
            data.worker.StandID = -1;
            if (gameManager.GetComponent<WorkerMixer>().TestGroup() != null)
            {
                if (gameManager.GetComponent<WorkerMixer>().TestGroup().GetComponent<TestScript>() != null)
                {
                    gameManager.GetComponent<WorkerMixer>().TestGroup().GetComponent<TestScript>().counter -= 1;
                }
            }

            Destroy(g);
            data.worker = worker;

            // data.worker is now the empty worker, so its conversation flag decides between the
            // plain and the doubled IncomePerTap.
            data.IncomePerTap = worker.ConversationSkillActivated ? IncomePerTap * 2 : IncomePerTap;
        }
    }

    /// <summary>
    /// Builds sprite resource paths for the current level with SpriteResearch and stores them in
    /// data. Several steps pass a level offset so that later tiers count from their own start. At
    /// level 4, powerOff_Normal and powerOffSprite use 4, machineMax uses 1 and stageDouble_1 uses
    /// 0.
    /// </summary>
    private void PowerStandSpriteResearch()
    {
        if (currentLevel >= 0)
            data.powerOff_Normal = SpriteResearch(data.powerOffSprite, (byte)currentLevel, "_off");

        if (currentLevel >= 1 && currentLevel < 5)
            data.powerOffSprite = SpriteResearch(data.powerOffSprite, (byte)currentLevel, "_off");

        if (currentLevel >= 3)
            data.machineMax = SpriteResearch(machineSprite.sprite, (byte)(currentLevel - 3), "");

        if (currentLevel >= 4)
            data.stageDouble_1 = SpriteResearch(stageOneSprite.sprite, (byte)(currentLevel - 4), "Double");

        // At level 6 the offset is 0, so SpriteResearch takes its level-0 case.
        if (currentLevel == 6)
            data.stageDouble_2 = SpriteResearch(stageTwoSprite.sprite, (byte)(currentLevel - 6), "Double");

        if (currentLevel >= 4)
            data.machineMax = SpriteResearch(machineSprite.sprite, (byte)(currentLevel - 3), "");

        if (currentLevel >= 5)
            data.powerOffSprite = SpriteResearch(data.powerOffSprite, (byte)currentLevel, "_off");

        if (currentLevel >= 5)
        {
            data.powerOnOverdrive = SpriteResearch(data.powerOnSprite, (byte)currentLevel, "_on");
            data.powerOffOverdrive = SpriteResearch(data.powerOffSprite, (byte)currentLevel, "_off");
        }

        if (currentLevel >= 6)
        {
            data.powerOnMax = SpriteResearch(data.powerOnSprite, (byte)(currentLevel - 6), "_on");
            data.powerOffMax = SpriteResearch(data.powerOffSprite, (byte)(currentLevel - 6), "_off");
        }
    }

    /// <summary>
    /// Derives a resource path from a sprite name by finding a two-digit key in it, rewriting that
    /// key and shifting it by currentLevel, then swapping it back into the name. The name must
    /// contain at least two digits. The path is Stands/standsource_1/, the state, a slash and the
    /// new name.
    /// </summary>
    protected string SpriteResearch(Sprite researchSprite, byte currentLevel, string state)
    {
        string spriteName = researchSprite.name;
        char[] chars = spriteName.ToCharArray();
        string reverse_kluch = "";
        string kluch = "";
        foreach (char c in chars)
        {
            reverse_kluch = c + reverse_kluch; ///формирование кинутого ключа
        }
        chars = reverse_kluch.ToCharArray();
        int i = 0;
        // The first two digits met in the reversed name are the name's last two digits in reverse
        // order, so a name ending in 23 starts the key as 32.
        foreach (char c in chars)
        {
            if (char.IsDigit(c))
            {
                kluch += c;
                i += 1;
                // Key rules: 10 stays 10; a first digit other than 1 or 0 is kept and 1 becomes
                // the second digit (32 → 31); otherwise 1 goes before the second digit (05 → 15).
                if (i >= 2)
                {
                    ///если десятки
                    if (kluch[0] == '1' && kluch[1] == '0')
                        kluch = "1" + kluch[1];
                    ///если единицы
                    else if (kluch[0] != '1' && kluch[0] != '0')
                        kluch = kluch[0] + "1";/// ключ пересобран
                    else
                        kluch = 1 + "" + kluch[1];/// ключ пересобран
                    i += 1;
                    break;
                }
            }
        }
        // Walks the reversed name again: a character that matches the key at position k advances
        // k, and every other character is appended to the key.
        int k = 0;
        foreach (char c in chars)
        {
            if (c != kluch[k])
            {
                kluch += c;
            }
            else
            {
                k += 1;
            }
        }
        chars = kluch.ToCharArray();
        reverse_kluch = "";
        // kluchReverse is filled front to back, so the new string equals kluch; only reverse_kluch
        // is reversed.
        char[] kluchReverse = new char[chars.Length];
        int j = 0;
        foreach (char c in chars)
        {
            reverse_kluch = c + reverse_kluch;///обратный ключ
            kluchReverse[j] = c;///ключ с измененными единицами
            j += 1;
        }
        kluch = new string(kluchReverse);
        // Level 0 gives 0 followed by the key's second character, and levels 1–5 add the level to
        // the key as a number (31 at level 2 becomes 33). Other levels leave the key unchanged.
        // int.Parse throws a FormatException when the key holds anything but digits.
        switch (currentLevel)
        {
            case 0:
                kluch = "0" + kluch[1];
                break;
            case 1:
                kluch = (int.Parse(kluch) + 1).ToString();
                break;
            case 2:
                kluch = (int.Parse(kluch) + 2).ToString();
                break;
            case 3:
                kluch = (int.Parse(kluch) + 3).ToString();
                break;
            case 4:
                kluch = (int.Parse(kluch) + 4).ToString();
                break;
            case 5:
                kluch = (int.Parse(kluch) + 5).ToString();
                break;
            default:
                break;
        }

        // String.Replace swaps every occurrence; when reverse_kluch does not occur, the name stays
        // as it is.
        string newName = spriteName.Replace(reverse_kluch, kluch);
        string newSprite = "Stands/standsource_1/" + state + "/" + newName;
        return newSprite;
    }

    /// <summary>
    /// Finishes a purchase made while offline: marks the stand bought, spawns the saved worker and
    /// reruns the offline income calculator.
    /// </summary>
    public void OfflineBuyFinished()
    {
        BuyFinished();
        worker = data.worker;
        SetWorkerOfStand();
        oim.calculator();
    }

    /// <summary>
    /// Marks the stand bought and sets ProductAddValue. Stand 17 also reports its building to
    /// UnlockManager and, for a worker with ID 6, sets sProd to 0. procedureRealTime.bought is set
    /// while isProcedureFinished is false.
    /// </summary>
    public void BuyFinished()
    {
        data.ProductAddValue = currentProduct;

        data.sBought = true;
        if (ID == 17)
        {
            // The worker ID is read before BuildingStand17 runs and tested after it.
            var id = data.worker.ID;
            UnlockManager.BuildingStand17(gameManager.OfflineSceneLoad);
            if (id == 6)
                gameManager.sProd = 0f;
        }

        if (!gameManager.isProcedureFinished)
            gameManager.procedureRealTime.bought = true;

        data.ProductAddValue = 1;
        data.sBought = true;
    }

    /// <summary>
    /// Flips the bought state. Becoming bought clears the build flag, takes power sprites from
    /// PowerContainer at ID and ID + 1 (except for stand 3), fills the window texts, saves 1 and
    /// raises PlayerBuildinstand. Becoming unbought clears the build flag, resets image and player
    /// data and saves 0.
    /// </summary>
    public void ChangeStateOfObjects()
    {
        if (data.sBoughtState == false)
        {
            data.sBoughtState = true;
            buildingInProgress = false;

            if (data.ID != 3)
            {
                PowerContainer pc = gameManager.PowerContainer;
                // Returns early when there is no container or it holds fewer sprites than ID. The
                // stand is already marked bought by then, but the texts, the save and the build
                // counter are skipped.
                if (pc == null || pc.standSprites.Length < (ID))
                {
                    return;
                }
                data.powerOnSprite = pc.standSprites[ID];
                data.powerOffSprite = gameManager.PowerContainer.standSprites[ID + 1];
            }

            var buildTemp = gameManager.PlayerBuildinstand.value;
            incomeValue.text = data.IncomePerSec.ToAdaptiveFormat();
            productionSpeedValue.text = (1 / productionProgressTime).ToAdaptiveFormat();
            coolerEnergyValue.text = heroModel.currentWorker.CoolerEnergyUsage.ToAdaptiveFormat();
            upgradeButtonValue.text = (data.UpgradeCost * (PerkManager.UpgradeCostMultiplier(ID) + heroModel.currentWorker.CoolerUpgrade)).ToAdaptiveFormat();
            maxIncomeValue.text = incomePerTap.ToAdaptiveFormat();
            maxProductionSpeedValue.text = (1 / basicProductionSpeed).ToAdaptiveFormat();
            powerButtonValue.text = (data.PowerCost * (PerkManager.PowerCostMultiplier(ID) + (heroModel.currentWorker.id == 6 && heroModel.currentWorker.skills[1] != 0 ? -0.1f : 0))).ToAdaptiveFormat();
            maxProductionSpeedValue.text = (1 / basicProductionSpeed).ToAdaptiveFormat();
            upgradeCostValue.text = (data.UpgradeCost * (PerkManager.UpgradeCostMultiplier(ID) + heroModel.currentWorker.CoolerUpgrade)).ToAdaptiveFormat();
            upgradeTimeValue.text = ((double)data.UpgradeTime).ToAdaptiveTimeFormat();
            powerCostValue.text = (data.PowerCost * (PerkManager.PowerCostMultiplier(ID) + (heroModel.currentWorker.id == 6 && heroModel.currentWorker.skills[1] != 0 ? -0.1f : 0))).ToAdaptiveFormat();
            powerTimeValue.text = ((double)(data.PowerTime)).ToAdaptiveTimeFormat();
            resetButtonValue.text = data.ResetCost.ToAdaptiveFormat();
            SaveDataKeeper.SetStandValue(data.ID.ToString(), data.sBoughtState ? "1" : "0");
            // Raises the counter to ID + 1 when it is below that: a value of 4 with ID 5 gives 3 <
            // 5, so it becomes 6, while 7 is left alone.
            if (buildTemp - 1 < ID)
            {
                gameManager.PlayerBuildinstand.value = ID + 1;
            }
        }
        else
        {
            data.sBoughtState = false;
            buildingInProgress = false;
            data.SetImageData();
            gameManager.playerData.SetData();
            SaveDataKeeper.SetStandValue(data.ID.ToString(), data.sBoughtState ? "1" : "0");
        }
    }

    /// <summary>
    /// Same as UpgradeTimer, for builds. After buildTime seconds it adds passedTime, the truncated
    /// build time, to data.buildingTimePassed once if the build is still running. A speed-up finish
    /// clears buildingInProgress first, so nothing is added in that case.
    /// </summary>
    IEnumerator BuildingTimer(float buildTime, int passedTime)
    {
        if (buildTime > 0)
        {
            yield return new WaitForSeconds(buildTime);
        }
        if (buildingInProgress && !buildingTimeCounted)
        {
            data.buildingTimePassed += passedTime;
            buildingTimeCounted = true;
        }
    }

    /// <summary>
    /// Only for data.ID 9: stores the information feed's book counter plus 3 in Book3Save, so 2
    /// gives 5.
    /// </summary>
    void SetBook()
    {
        if (data.ID == 9)
        {
            int temp = handlers.InformationFeedView.bookCounter + 3;
            data.Book3Save = temp;
        }
    }

    #endregion
}
