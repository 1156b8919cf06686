using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using Random = System.Random;

public class QuickUpgrades : Singleton<QuickUpgrades> {
    public List<UpgradeSprite> upgradeSprites;

    /// <summary>
    /// These are ascending thresholds on GetSumOfUpgrades. Nine values give ten eras, so the count
    /// must stay maxEra minus one.
    /// </summary>
    private readonly List<int> Levels = new List<int> { 35, 115, 215, 335, 440, 520, 540, 630, 745 };

    public int missingUpgradesForNextEra { get; private set; }

    public const int maxEra = 10;

    /// <summary>
    /// Flight duration in seconds for each crystal tween.
    /// </summary>
    private float timeOfAddingCrystalToImage = 1f;

    [SerializeField]
    private CurrencyAnimationImage _currencyAnimationImagePrefab;

    [SerializeField]
    private Sprite _crystalsCurrencySprite;

    private List<Tween> _allAnimationTweens = new List<Tween>();

    private QuickUpgradesData _quickUpgradesData;
    /// <summary>
    /// This must equal the number of AddUpgrade calls in Start.
    /// </summary>
    private const int _allUpgrades = 56;

    /// <summary>
    /// Every purchase adds one crystal to the piggy bank, including purchases paid in crystals, and
    /// the data is saved straight away. Only money purchases play the flying-crystal animation.
    /// </summary>
    public void BuyLevel(QuickUpgradeData upgrade) {
        upgrade.level++;
        _quickUpgradesData.collectedCrystals++;
        Save();
        if (upgrade.payButtonType==PayButtonType.Money)
            AddCrystalsToPiggyBankAnim();

        // The combo percent is refreshed after the level rises, so it reads the new multiplier.
        if (upgrade.type == QuickUpgradeType.ComboMultiplier)
            Singleton<Combo>.Instance.UpdatePercent();

        AnalyticsEvents.EventsManagerMethods.OnQuickUpgradeWasBought(GetUpgradeEventTitle(upgrade) + " era " + upgrade.era);
    }

    public void ResetPiggyBankCollectedCrystals() {
        _quickUpgradesData.collectedCrystals = 0;
        Save();
    }

    public int GetCrystalsReward() {
        return _quickUpgradesData.collectedCrystals;
    }

    /// <summary>
    /// Only money upgrades count toward eras. Crystal purchases raise levels without moving the
    /// player to a later era.
    /// </summary>
    public int GetSumOfUpgrades() {
        return _quickUpgradesData.upgrades.Where(n=>n.payButtonType!=PayButtonType.Crystals).Sum(n => n.level);
    }

    /// <summary>
    /// Era is 1 plus the number of thresholds the money-upgrade level total has passed, and a
    /// threshold counts as passed only when the total is strictly above it. A total of 115 is still
    /// era 2, and 116 gives era 3. Above 745 the loop never breaks, so the result is 10, matching
    /// maxEra.
    /// </summary>
    public int GetEra() {
        int totalLevel = GetSumOfUpgrades();
        int era = 0;
        for (int i = 0; i < Levels.Count; i++) {
            // This is assigned on every pass, so after the loop it holds the gap to the first
            // threshold not yet passed. For a total of 100 against 115 it is 16, the levels needed
            // to pass 115. Past the last threshold it keeps the last gap, which is zero or
            // negative. Reading this property is only current after GetEra has run.
            missingUpgradesForNextEra = Levels[i] - totalLevel + 1;
            if (Levels[i] >= totalLevel)
                break;
            era++;
        }
        return era + 1;
    }

    private void Save() {
        Player.Instance.SaveQuickUpgrades(_quickUpgradesData);
    }

    private void FinishCrystalsAnim(CurrencyAnimationImage currencyAnimationImage) {
        currencyAnimationImage.ReturnToPool();
        QuickUpgradesPanel.Instance.UpdateSumOfUpgrades();
        QuickUpgradesPanel.Instance.PulseSafe();
    }

    public QuickUpgradeData GetUpgradeData(int index) {
        return _quickUpgradesData.upgrades[index];
    }

    public float GetUpgrade(QuickUpgradeType type,bool isInPercent = false, bool isMinus = false) {
        // Types that have any Percent-feature entry come back as a factor around 1. For example, a
        // sum of -5 gives 0.95 and +5 gives 1.05. ComboMultiplier and SuperPlaneChances are
        // excluded and always return the raw sum.
        bool goesOverOneHundredPercent = _quickUpgradesData.upgrades.Any(n=>n.type==type && n.featureType==QuickUpgradeFeatureType.Percent) && type != QuickUpgradeType.ComboMultiplier && type != QuickUpgradeType.SuperPlaneChances;
        float sum = _quickUpgradesData.upgrades.Where(n => n.type == type).Sum(e=>e.GetCurrentFeature(e.level));
        // Abs is applied before the sign flip, so isMinus together with isInPercent always gives a
        // non-negative magnitude negated.
        if (isInPercent)
            sum = Math.Abs(sum);

        if (isMinus)
            sum *= -1f;

        return goesOverOneHundredPercent ? 1 + sum / 100 : sum;
    }

    /// <summary>
    /// This count skips raw material prices, storehouse capacity and final stand control time, so
    /// those entries do not add to an era's upgrade count.
    /// </summary>
    public int UpgradesInEra(int era)
    {
        return _quickUpgradesData.upgrades.Count(A => A.era==era&&A.type!=QuickUpgradeType.RawMaterialPrices&&A.type!=QuickUpgradeType.StorehouseCapacity&&A.type!=QuickUpgradeType.FinalStandControlTime);
    }

    private void Start() {
        _quickUpgradesData = Player.Instance.quickUpgradesData;

        // The table is rebuilt whenever the saved entry count differs from _allUpgrades. Adding or
        // removing an entry here therefore needs that constant updated, or the table is rebuilt on
        // every start.
        if (_quickUpgradesData.upgrades.Count != _allUpgrades) {
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.IncomeMultiplier, 1, "Zwiększ zarobek o: /1/", "+1%", 25, 500, 1.2f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.PlayersTapingPower, 1, "Zwiększ siłę kliknięć o: /1/", "0.1", 10, 550, 1.5f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.ProductionLine, 1, "Szybsza linia produkcyjna o: /1/", "-1%", 10, 500, 1.5f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.RawMaterialPrices, 1, "Niższe ceny surowców o: /1/", "-2%", 15, 700, 1.25f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.SellTime, 1, "Szybsza sprzedaż o: /1/", "-1%", 15, 500, 1.3f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.IncomeMultiplier, 1, "Zwiększ zarobek o: /1/", "+1%", 20, 1, 1f, PayButtonType.Crystals));

            //tier 2
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.IncomeMultiplier, 2, "Zwiększ zarobek o: /1/", "+2%", 25, 3000, 1.2f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.FinalStandControlTime, 2, "Przyspiesz czas oceny auta o: /1/", "-2%", 10, 1000, 1.7f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.SuperPlaneMoney, 2, "Zwiększ zarobek z super samolotu o: /1/", "+2%", 20, 800, 1.3f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.ComboTime, 2, "Zwiększ czas trwania combo o: /1/", "+1s", 10, 1500, 1.5f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.StorehouseUpgradeTime, 2, "Skróć czas rozbudowy magazynu", "-1%", 20, 600, 1.25f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.IncomeMultiplier, 2, "Zwiększ zarobek o: /1/", "+2%", 20, 1, 1f, PayButtonType.Crystals));

            //tier 3
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.IncomeMultiplier, 3, "Zwiększ zarobek o: /1/", "+3%", 25,4000, 1.25f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.ParkingUpgradeTime, 3, "Skróć czas rozbudowy parkingu", "-2%", 20,3000, 1.25f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.CarDevelopmentTime, 3, "Skróć wynalezienie nowego auta o: /1/", "-2%", 10,15000, 1.4f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.ProductionLine, 3, "Szybsza linia produkcyjna o: /1/", "-1%", 30, 4600, 1.15f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.PrestigeMoney, 3, "Ilość $ na start po prestiżu", "+5000", 15, 15000, 1.2f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.IncomeMultiplier, 3, "Zwiększ zarobek o: /1/", "+1%", 20, 1, 1f, PayButtonType.Crystals));

            //tier 4
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.ComboMultiplier, 4, "Zwiększ maksymalny mnożnik w combo o: /1/", "+2%", 50, 8500, 1.15f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.IncomeMultiplier, 4, "Zwiększ zarobek o: /1/", "+2%", 50,2000, 1.15f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.CarDevelopmentPrice, 4, "Zmniejsz koszt wynalezienia auta o: /1/", "-1.5%", 15, 18000, 1.3f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.StandUpgradeTime, 4, "Skróć czas rozbudowy stanowisk", "-2%", 15, 13000, 1.4f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.PlayersTapingPower, 4, "Zwiększ siłę kliknięć o: /1/", "0.1", 10, 17000, 1.5f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.IncomeMultiplier, 4, "Zwiększ zarobek o: /1/", "+3%", 20, 1, 1f, PayButtonType.Crystals));

            //tier 5
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.IncomeMultiplier, 5, "Zwiększ zarobek o: /1/", "+5%", 25, 300000, 1.15f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.CarDevelopmentPrice, 5, "Zmniejsz koszt wynalezienia auta o: /1/", "-2%", 15, 100000, 1.3f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.FinalStandControlTime, 5, "Przyspiesz czas oceny auta o: /1/", "-3%", 15, 200000, 1.25f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.SellTime, 5, "Szybsza sprzedaż o: /1/", "-2%", 20,150000, 1.15f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.ProductionLine, 5, "Szybsza linia produkcyjna o: /1/", "-1.5%", 30,120000, 1.1f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.IncomeMultiplier, 5, "Zwiększ zarobek o: /1/", "+4%", 20, 1, 1f, PayButtonType.Crystals));

            //tier 6
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.IncomeMultiplier, 6, "Zwiększ zarobek o: /1/", "+5%", 30, 800000, 1.15f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.StorehouseWorkTime, 6,  "Skróć czas przygotowywania surowca z magazynu o: /1/", "-1%", 20, 1000000, 1.15f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.SuperPlaneChances, 6, "Zwiększ szansę na super samolot o: /1/", "+1%", 20, 1000000, 1.1f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.StorehouseCapacity, 6, "Zwiększ pojemność magazynu o: /1/", "+20", 50, 300000, 1.05f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.Gnome, 6, "Zwiększ szansę na pojawienie się skrzata o: /1/", "+1%", 15, 1500000, 1.2f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.IncomeMultiplier, 6, "Zwiększ zarobek o: /1/", "+5%", 20, 1, 1f, PayButtonType.Crystals));

            //tier 7
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.PlayersTapingPower, 7, "Zwiększ siłę kliknięć o: /1/", "0.1", 10, 50000000, 1.2f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.RawMaterialPrices, 7, "Niższe ceny surowców o: /1/", "-1%", 20, 5000000, 1.2f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.SellMultipleCarsAtOnce, 7, "Sprzedaż auta + 1 slot", "1", 1, 2000000000, 1f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.FinalStandControlTime, 7, "Przyspiesz czas oceny auta o: /1/", "-1%", 20,25000000, 1.15f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.IncomeMultiplier, 7, "Zwiększ zarobek o: /1/", "+6%", 20, 1, 1f, PayButtonType.Crystals));

            //tier 8
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.CarDevelopmentPrice, 8, "Zmniejsz koszt wynalezienia auta o: /1/", "-1%", 25, 250000000, 1.15f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.SellTime, 8, "Szybsza sprzedaż o: /1/", "-1%", 25, 150000000, 1.2f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.SuperPlaneMoney, 8, "Zwiększ zarobek z super samolotu o: /1/", "+2%", 20, 200000000, 1.25f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.ComboTime, 8, "Zwiększ czas trwania combo o: /1/", "+1s", 20, 80000000, 1.3f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.IncomeMultiplier, 8, "Zwiększ zarobek o: /1/", "+7%", 20, 1, 1f, PayButtonType.Crystals));

            //tier 9
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.IncomeMultiplier, 9, "Zwiększ zarobek o: /1/", "+5%", 35, 800000000, 1.15f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.ParkingUpgradeTime, 9, "Skróć czas rozbudowy parkingu", "-1%", 30, 1000000000, 1.15f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.StorehouseWorkTime, 9, "Skróć czas przygotowywania surowca z magazynu o: /1/", "-1%", 20, 1300000000, 1.3f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.SuperPlaneChances, 9, "Zwiększ szansę na super samolot o: /1/", "+1%", 30, 750000000, 1.2f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.IncomeMultiplier, 9, "Zwiększ zarobek o: /1/", "+3%", 20, 1, 1f, PayButtonType.Crystals));

            //tier 10
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.StandUpgradeTime, 10, "Skróć czas rozbudowy stanowisk", "-1%", 25, 35000000000, 1.2f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.ComboMultiplier, 10, "Zwiększ maksymalny mnożnik w combo o: /1/", "+2%", 50,15000000000, 1.1f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.SellMultipleCarsAtOnce, 10, "Sprzedaż auta + 1 slot", "1", 1, 12000000000000, 1f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.CarDevelopmentTime, 10, "Skróć wynalezienie nowego auta o: /1/", "-1%", 25,27000000000, 1.25f, PayButtonType.Money));
            AddUpgrade(new QuickUpgradeData(QuickUpgradeType.IncomeMultiplier, 10, "Zwiększ zarobek o: /1/", "+4%", 20, 1, 1f, PayButtonType.Crystals));

            // This replaces the saved list outright. Levels carry over only through AddUpgrade, so
            // a saved entry with no matching era, type and pay type in the new table loses its level.
            _quickUpgradesData.upgrades = _upgradesToAdd;
        }

        // Save runs even when nothing was rebuilt, so the one-time conversion flag is persisted.
        // The loading event fires last, so listeners see the final data.
        TryConvertDataToNewCrystalsCountingLogic();
        Save();
        EventManager.TriggerEvent("quickUpgradesLoadingCompleted");
    }

    /// <summary>
    /// This runs once per save, guarded by isInited. It seeds the piggy bank with the crystals a
    /// save would already hold: total money-upgrade levels minus the reward already collected. It
    /// must run after the table is in place so the sum uses the current upgrades.
    /// </summary>
    private void TryConvertDataToNewCrystalsCountingLogic()
    {
        if (_quickUpgradesData.isInited==false)
        {
            var crystals = GetSumOfUpgrades() - _quickUpgradesData.collectedReward;
            _quickUpgradesData.collectedCrystals = crystals;
            _quickUpgradesData.isInited = true;
        }
    }

    private readonly List<QuickUpgradeData> _upgradesToAdd = new List<QuickUpgradeData>();

    /// <summary>
    /// The level carried over is copied from the first saved entry with the same era, type and pay
    /// type. Entries of different types in one era keep their own levels.
    /// </summary>
    private void AddUpgrade(QuickUpgradeData upgradeToAdd) {
        bool containsUpgrades = _quickUpgradesData.upgrades.Any(f => f.era == upgradeToAdd.era && f.type == upgradeToAdd.type && f.payButtonType == upgradeToAdd.payButtonType);

        if (containsUpgrades) {
            QuickUpgradeData firstUpgradeWithThisEra = _quickUpgradesData.upgrades.First(a => a.era == upgradeToAdd.era && a.type == upgradeToAdd.type && a.payButtonType == upgradeToAdd.payButtonType);
            upgradeToAdd.level = firstUpgradeWithThisEra.level;
        }

        _upgradesToAdd.Add(upgradeToAdd);
    }

    /// <summary>
    /// Each tween is kept so KillAllAnims can stop it. Finished tweens are never removed here, so
    /// the list grows until KillAllAnims clears it.
    /// </summary>
    private void AddCrystalsToPiggyBankAnim()
    {
        CurrencyAnimationImage currencyAnimationImage = GetCurrencyAnimationImageFromPool();

        _allAnimationTweens.Add(CurvedPathAnimation.Animate(currencyAnimationImage.transform, QuickUpgradesPanel.Instance.GetSafeTransform(), timeOfAddingCrystalToImage, () => {
            FinishCrystalsAnim(currencyAnimationImage);
        }, 0.2f, Ease.InOutCubic));
    }

    /// <summary>
    /// The image starts at the pointer position on the above-UI canvas, which makes the crystal fly
    /// from where the player tapped.
    /// </summary>
    private CurrencyAnimationImage GetCurrencyAnimationImageFromPool()
    {
       var currencyAnimationImage = _currencyAnimationImagePrefab.GetPooledInstance<CurrencyAnimationImage>(CanvasType.AboveUI);
        currencyAnimationImage.transform.position = PositionsConverter.GetMousePosition();
        currencyAnimationImage.SetSprite(_crystalsCurrencySprite);
        return currencyAnimationImage;
    }

    public void KillAllAnims()
    {
        // Kill(true) completes each tween first, so its callback runs. Pooled images are returned
        // and the panel is updated instead of being left mid-flight.
        for (int i = 0; i < _allAnimationTweens.Count; i++)
        {
            _allAnimationTweens[i].Kill(true);
        }
        _allAnimationTweens.Clear();
    }

    /// <summary>
    /// Income multiplier appears in each era as both a money and a crystal purchase with the same
    /// title. The pay type is appended so analytics can tell them apart.
    /// </summary>
    private string GetUpgradeEventTitle(QuickUpgradeData upgrade) {
        if (upgrade.type==QuickUpgradeType.IncomeMultiplier)
        {
            return upgrade.title + " " + upgrade.payButtonType.ToString();
        }
        return upgrade.title;
    }
}
#if BB_OBFUSCATOR_DECOYS // repeats: QuickUpgradeType.cs and QuickUpgradeFeatureType.cs hold the built enums
public enum QuickUpgradeType {
    IncomeMultiplier,
    PlayersTapingPower,
    SellTime,
    ProductionLine,
    RawMaterialPrices,
    FinalStandControlTime,
    SuperPlaneMoney,
    ComboTime,
    ComboMultiplier,
    StandUpgradeTime,
    ParkingUpgradeTime,
    StorehouseUpgradeTime,
    StorehouseWorkTime,
    SuperPlaneChances,
    SellMultipleCarsAtOnce,
    CarDevelopmentTime,
    CarDevelopmentPrice,
    Gnome,
    StorehouseCapacity,
    PrestigeMoney
    
}

public enum QuickUpgradeFeatureType {
    Integer,
    Percent
}
#endif
