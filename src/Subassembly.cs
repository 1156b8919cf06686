/*
 * Moves one car part along a fixed route of numbered waypoints: five stands with two turns among
 * them, then quality control, then the exit. UpgradeCompleted records a finished upgrade and
 * decides whether the part moves on, skips the remaining stands, or waits. MoveToNextWaypoint then
 * starts the Move coroutine, which glides or jumps the sprite. On arrival, Move hands the part to
 * a stand, quality control or parking, or sells and removes it. All progress lives in data, which
 * the properties read and which is saved after each move and most arrivals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Production_line.OfflineIncome;
using Fabric.Crashlytics;
using TMPro;
using UnityEngine;
using Random = System.Random;

public class Subassembly : MonoBehaviour
{
    /// <summary>
    /// Indexed directly by targetWaypoint, so it needs an entry at every index from 1 up to 9.
    /// </summary>
    public List<Transform> waypoints;
    public List<Sprite> spritesFullCarUpgrade;
    public List<bool> flipXFullCarUpgrade;
    public List<Sprite> spritesWhenStandWasSkipped;
    public float speed;
    public SpriteRenderer spriteRenderer;

    [HideInInspector]
    public SubassemblyData data = new SubassemblyData();

    public int GetTapsNeeded()
    {
        // When the product is fractional, Convert.ToInt32 rounds to the nearest integer with ties
        // to even. For example, 8.5 becomes 8 and 7.5 becomes 8.
        return Convert.ToInt32(carInformation.features[CarParams.Taps] * carInformation.AccelerationOfConstructionTime());
    }

    private bool CurrentWaypointIsQualityControl()
    {
        return targetWaypoint == 8;
    }

    public void UpdateAppearanceFullUpgrade()
    {
        // Sprite i belongs to waypoint i+1. One step past the end of the list, the finished car
        // sprite is shown flipped. Further waypoints leave the appearance unchanged.
        if (targetWaypoint - 1 < spritesFullCarUpgrade.Count)
        {
            spriteRenderer.sprite = spritesFullCarUpgrade[targetWaypoint - 1];
            spriteRenderer.flipX = flipXFullCarUpgrade[targetWaypoint - 1];
        }
        else if (targetWaypoint - 1 == spritesFullCarUpgrade.Count)
        {
            spriteRenderer.sprite = GetCarSprite();
            spriteRenderer.flipX = true;
        }
    }

    private bool NoMoreWaypoints()
    {
        return targetWaypoint == 9;
    }

    private Sprite GetCarSprite()
    {
        var sprites = Resources.LoadAll<Sprite>("Sprites/Cars");
        // The car's id is doubled to pick a sprite from the loaded set; id 3 reads index 6.
        var index = carInformation.id * 2;
        return sprites[index];
    }

    private bool CurrentWaypointIsFirstStand()
    {
        return targetWaypoint == 1;
    }

    public void UpdateSavedAppearanceFullUpgrade()
    {
        // Restores the look for a loaded part from its upgrade level: level 1 uses sprite 0, level
        // 2 uses sprite 2, level 3 uses sprite 3, and level 4 uses sprite 5. Any other level
        // leaves the sprite as it is.
        if (upgradeLevel == 1)
        {
            spriteRenderer.sprite =  spritesFullCarUpgrade[0];
            if (!CurrentWaypointIsFirstStand())
            {
                spriteRenderer.flipX = true;
            }
        }
        else if (upgradeLevel == 2)
        {
            spriteRenderer.sprite =  spritesFullCarUpgrade[2];
        }
        else if (upgradeLevel == 3)
        {
            spriteRenderer.sprite =  spritesFullCarUpgrade[3];
        }
        else if (upgradeLevel == 4)
        {
            spriteRenderer.sprite =   spritesFullCarUpgrade[5];
            if (CurrentWaypointIsFourthStand())
            {
                spriteRenderer.flipX = true;
            }
        }
    }

    bool CurrentWaypointIsFirstTurn()
    {
        return targetWaypoint == 2;
    }

    bool WaypointIsNotStand()
    {
        // Waypoints 2 and 6 are the turns. Move passes straight through them and waits for no
        // stand.
        return CurrentWaypointIsFirstTurn() || CurrentWaypointIsSecondTurn();
    }

    bool CurrentWaypointIsSecondTurn()
    {
        return targetWaypoint == 6;
    }

    bool CurrentWaypointIsFinalStand()
    {
        return targetWaypoint == 7;
    }
    
    bool CurrentWaypointIsFourthStand()
    {
        return targetWaypoint == 5;
    }

    private void UpdateAppearanceWhenStandWasSkipped()
    {
        try
        {
            // Failures here, such as an upgrade level with no matching skipped sprite, are
            // reported to Crashlytics instead of being thrown.
            spriteRenderer.sprite = spritesWhenStandWasSkipped[upgradeLevel - 1];
            spriteRenderer.flipX = false;
        }
        catch (Exception ex)
        {
            Crashlytics.RecordCustomException(ex.Message, "Upgrade level: " + upgradeLevel, ex.StackTrace);
        }
    }

    private void ShowPrice(long price)
    {
        transform.Find("Canvas/Text").GetComponent<TextMeshProUGUI>().text = DisplayedAmount.GetDisplayedAmount(price);
    }

    /// <summary>
    /// These read through to data, so saving data captures the part's whole progress.
    /// </summary>
    int targetWaypoint => data.targetWaypoint;
    [HideInInspector]
    public int upgradeLevel => data.upgradeLevel;
    long priceOfMaterials => data.priceOfMaterials;
    bool skipRestOfStands => data.skipRestOfStands;
    public int idealPoints => data.idealPoints;
    [HideInInspector]
    public SubassemblyState state => data.state;
    [HideInInspector]
    public CarInformation carInformation => data.carInformation;

    /// <summary>
    /// The part's car by name, as the OLD car window (Samochod) names cars; set, the part becomes that car.
    /// </summary>
    public string carName
    {
        get { return Production.carNames[carInformation.id]; }
        set { data.carInformation = Singleton<Production>.Instance.cars.First(x => x.id == Array.IndexOf(Production.carNames, value)); }
    }

    /// <summary>
    /// The part as the OLD local save (SerializableSubassembly) keeps it: its number (Subassemblies.Index
    /// when it was made), where it stands on the waypoints, the side shown, and what it used.
    /// </summary>
    [HideInInspector]
    public int ID;
    [HideInInspector]
    public float timeSpentForProduction;
    [HideInInspector]
    public Dictionary<int, int> UsedMaterials;

    public int CurrentWaypoint
    {
        // Zero-based view of targetWaypoint, kept for the old save format.
        get { return data.targetWaypoint - 1; }
        set { data.targetWaypoint = value + 1; }
    }

    public int TargetStandNumber
    {
        get { return GetStand().number; }
        // Maps a stand number to its waypoint, stepping over the turns: 1 goes to 1, 2 to 3, 3 to
        // 4, 4 to 5, and 5 to 7.
        set { data.targetWaypoint = value == 1 ? 1 : value == 5 ? 7 : value + 1; }
    }

    public int VisibleSide
    {
        get { return spriteRenderer.flipX ? 1 : 0; }
        set { spriteRenderer.flipX = value != 0; }
    }

    bool NextStandIsReady()
    {
        // upgradeLevel serves as the index of the next stand. The bounds test comes first, so a
        // part past the last stand reports not ready instead of indexing out of range.
        return (upgradeLevel < Singleton<ProductionController>.Instance.stands.Count) && Singleton<ProductionController>.Instance.stands[upgradeLevel].state == StandState.Ready;
    }

    bool NextStandWasBuilt()
    {
        if (upgradeLevel >= Singleton<ProductionController>.Instance.stands.Count)
        {
            return false;
        }

        var standState = Singleton<ProductionController>.Instance.stands[upgradeLevel].state;
        // Built means any state other than Available or Building.
        bool standWasBuilt = standState != StandState.Available && standState != StandState.Building;
        return standWasBuilt;
    }

    bool NextStandHasMaterials()
    {
        return Singleton<ProductionController>.Instance.stands[upgradeLevel].state !=
               StandState.NoMaterials;
    }

    bool NextStandIsFinal()
    {
        return targetWaypoint == 7;
    }

    bool RestOfStandsIsEmpty()
    {
        // If no stand from the next one onward is in Production, the result is true. This includes
        // the case where upgradeLevel is already at or beyond numberOfStands.
        for (var i = upgradeLevel; i < Singleton<ProductionController>.Instance.numberOfStands; i++)
        {
            if(Singleton<ProductionController>.Instance.stands[i].state == StandState.Production)
            {
                return false;
            }
        }

        return true;
    }

    public void MoveToNextWaypoint(bool isProductionUpgrade)
    {
        spriteRenderer.enabled = true;
        // The target is raised before Move starts, because Move reads targetWaypoint to find where
        // to go.
        data.targetWaypoint++;
        StartCoroutine(Move(speed * OfflineIncomeManager.timeScale, isProductionUpgrade));
        Singleton<Player>.Instance.SaveSubassemblies(Singleton<Subassemblies>.Instance.data);
    }

    public bool UpgradeCompleted(bool isProductionUpgrade, long materialsPrice)
    {
        if (isProductionUpgrade)
        {
            // Ideal points are capped at the number of stands.
            if (data.idealPoints < Singleton<ProductionController>.Instance.numberOfStands)
            {
                data.idealPoints++;
            }
        }

        bool waypointWasChangedByThisMethod = false;
        data.priceOfMaterials += materialsPrice;
        // && binds before ||, so the part advances if it is headed for the final stand and quality
        // control is empty, or if the next stand is ready. A part headed for the final stand while
        // quality control is busy stays where it is.
        if (NextStandIsFinal() && Singleton<QualityControlStand>.Instance.IsEmpty() || NextStandIsReady())
        {
            if (NextStandIsFinal())
            {
                Singleton<Achievements>.Instance.AddAmountToAchievement(1, AchievementType.BuildCar);
                // An ideal car: every part came out perfect, so it sells at the car's maximum price.
                if (data.idealPoints == Singleton<ProductionController>.Instance.numberOfStands)
                {
                    Singleton<Achievements>.Instance.AddAmountToAchievement(1, AchievementType.IdealCar);
                }
                AnalyticsEvents.EventsManagerMethods.OnCarWasConstructed(carInformation.carType);
            }

            waypointWasChangedByThisMethod = true;
            MoveToNextWaypoint(false);
        }
        else if (!NextStandIsFinal()) 
        {
            // The part skips ahead if the next stand was never built. It also skips if that stand
            // lacks materials and no later stand is producing.
            if ((!NextStandWasBuilt() || (!NextStandHasMaterials() && RestOfStandsIsEmpty())) )
            {
                waypointWasChangedByThisMethod = true;
                data.skipRestOfStands = true;
                MoveToNextWaypoint(false);
            }
        }

        // This tells the caller whether the part has already been sent on.
        return waypointWasChangedByThisMethod;
    }

    public Stand GetStand()
    {
        // Waypoint 1 gives stand 0, and waypoints 3 to 5 give stands 1 to 3. Every other waypoint,
        // including the turns, falls through to stand 4.
        if (targetWaypoint == 1)
            return Singleton<ProductionController>.Instance.stands[0];
        if(targetWaypoint >= 3 && targetWaypoint <= 5)
            return Singleton<ProductionController>.Instance.stands[targetWaypoint - 2];
        return Singleton<ProductionController>.Instance.stands[4];
    }

    IEnumerator Move(float speed, bool isProductionUpgrade)
    {
        if (CurrentWaypointIsQualityControl())
        {
            spriteRenderer.sortingOrder = 8;
        }
        // While skipping, the part jumps straight to the target, so the loop below never runs and
        // the part is never marked Moving.
        var position = waypoints[targetWaypoint].position;
        if (skipRestOfStands)
        {
            transform.position = position;
        }
        else
        {
            data.state = SubassemblyState.Moving;
        }
        while (transform.position != position)
        {
            // Each frame the part moves speed × deltaTime units toward the target and lands
            // exactly on it, which ends the loop.
            transform.position = Vector3.MoveTowards(transform.position, position, speed * Time.deltaTime);
            yield return null;
        }

        if (NoMoreWaypoints())
        {
            // A part that skipped stands is not parked; it was already sold at the final stand.
            if (!skipRestOfStands)
            {
                Singleton<Parking>.Instance.CreateParkingCar(this);
            }

            Singleton<Subassemblies>.Instance.data.subassemblies.Remove(data);
            Singleton<Player>.Instance.SaveSubassemblies(Singleton<Subassemblies>.Instance.data);

            // The object is only destroyed at the end of the frame, so the following call still
            // runs.
            Destroy(gameObject);
            Singleton<Bankruptcy>.Instance.OnMoneyAmountChanged();
        }
        else if (WaypointIsNotStand() || skipRestOfStands)
        {
            // While skipping, the appearance changes only at the second turn. The first turn still
            // shows the normal upgrade sprite.
            if (skipRestOfStands && !CurrentWaypointIsFirstTurn())
            {
                if (CurrentWaypointIsSecondTurn())
                {
                    UpdateAppearanceWhenStandWasSkipped();
                }
            }
            else
            {
                UpdateAppearanceFullUpgrade();
            }

            if (CurrentWaypointIsFinalStand() && skipRestOfStands)
            {
                // The part is sold where it stands: the price is adjusted by CarSeller, paid to
                // the player, marked as paid, and shown above the part.
                long price = data.GetPrice();
                Singleton<PaymentAnimation>.Instance.DoNotShowNextAnimation();


                price = Singleton<CarSeller>.Instance.GetCarOrSubassemblyPrice(price);


                Player.AddMoney(price);
                data.wasPaid = true;
                ShowPrice(price);
                StartCoroutine(Singleton<TopBarPaymentAnimation>.Instance.Show(gameObject, AnimationSprite.Money, false, false));
            }

            // This starts a new Move coroutine, so turns and skipped waypoints chain from one to
            // the next without waiting for a caller.
            MoveToNextWaypoint(isProductionUpgrade);
        }
        else if (CurrentWaypointIsQualityControl())
        {
            StartCoroutine(Singleton<QualityControlStand>.Instance.StartWork(this));
        }
        else
        {
            var stand = GetStand();
            // If the stand is already occupied, the part is sold at its current price and removed
            // instead of queuing.
            if (stand.subassembly != null)
            {
                Singleton<PaymentAnimation>.Instance.DoNotShowNextAnimation();
                Player.AddMoney(data.GetPrice());
                Singleton<Subassemblies>.Instance.data.subassemblies.Remove(data);
                Singleton<Player>.Instance.SaveSubassemblies(Singleton<Subassemblies>.Instance.data);
                Destroy(gameObject);
            }
            else
            {
                GetStand().SubassemblyArrived(this, isProductionUpgrade);
                // This is set after the handover, marking the part as busy at the stand. The state
                // is then saved.
                data.state = SubassemblyState.Upgrading;
                Singleton<Player>.Instance.SaveSubassemblies(Singleton<Subassemblies>.Instance.data);
            }
        }
    }
}
