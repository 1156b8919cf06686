/*
 * Runs a timed sale of one parked car at a time and keeps its progress in a CarSellerData object
 * taken from the player, so a sale can be resumed. Start and OnOfflineIncomeWasCalculated either
 * resume the saved car, found by id, or pick a random car. A coroutine then counts timeLeft down
 * in 0.1-second steps and cuts it further with taps gathered by SpeedUp. When time runs out, the
 * car is sold, extra cars may be sold with it, and both parking and seller data are saved.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using System;
using UnityEngine.UI;

public class CarSeller : Singleton<CarSeller>
{
    [HideInInspector] 
    public bool isCurrentlySellingCar { get { return data.isCurrentlySellingCar; } }
    
    float timeLeft { get { return data.timeLeft; } }
    /// <summary>
    /// Until Start swaps in the player's saved object, the properties read this fresh default.
    /// </summary>
    CarSellerData data = new CarSellerData();
    
    ParkingCar nextCar;
    /// <summary>
    /// Tap power gathered since the last counted tick; each counted tick spends it and resets it to
    /// zero.
    /// </summary>
    float speedingUpLevel;
    ParkingAppearance appearance;
    
    public void Start()
    {
        appearance = Singleton<Parking>.Instance.appearance;
        data = Singleton<Player>.Instance.carSellerData;
        StartOrContinueSelling();
    }

    public void OnOfflineIncomeWasCalculated()
    {
        StartOrContinueSelling();
    }

    public void StartSellingNextCar() 
    {
        // A sale is already running and its car is still parked, so no second coroutine is
        // started.
        if (isCurrentlySellingCar && 
            Singleton<Parking>.Instance.parkingCars.Any(ParkingCar => ParkingCar.data.id == data.nextCarId ))
        {
            return;
        }
        
        nextCar = Singleton<Parking>.Instance.GetRandomCar();
        
        if (nextCar != null)
        {
            data.nextCarId = nextCar.id; 
            StartCoroutine(StartOrContinueSelling(nextCar, true)); 
        }
    } 
    
    private void StartOrContinueSelling() 
    {       
        // Null when the saved id no longer matches any parked car; a new sale is then picked, if
        // there are cars.
        nextCar = Singleton<Parking>.Instance.parkingCars.FirstOrDefault(ParkingCar => ParkingCar.data.id == data.nextCarId);
        
        if (data.isCurrentlySellingCar && nextCar != null)
        {
            StartCoroutine(StartOrContinueSelling(nextCar, false));
        }
        else if (Singleton<Parking>.Instance.parkingCars.Count > 0)
        {
            StartSellingNextCar();
        }  
    }
        
    private IEnumerator StartOrContinueSelling(ParkingCar car, bool isNextCar)
    { 
        data.isCurrentlySellingCar = true;
        appearance.ShowProgressbar();
        
        yield return null;
        
        // The multipliers are applied only once per sale; the saved flag stops a resumed sale from
        // shrinking the time again. For example, factors of 0.5 and 0.8 with the others at 1 turn
        // 60 seconds into 24.
        if (!data.sellingTimeWasReduced) 
        {
            car.data.sellingTime *= Singleton<Bonuses>.Instance.GetSpeedingUpCarSales() * Singleton<CompanyUpgrades>.Instance.GetUpgradeMultiplier(CompanyUpgradeType.FasterCarSelling, false) * Singleton<PowerupsController>.Instance.GetFasterCarsSellingFactor() * Singleton<QuickUpgrades>.Instance.GetUpgrade(QuickUpgradeType.SellTime);
            data.sellingTimeWasReduced = true;
            Singleton<Player>.Instance.SaveParking(Singleton<Parking>.Instance.data); 
        }
        
        if (isNextCar)
        {
            // A new sale starts at the full time, while a resumed one keeps its saved timeLeft,
            // capped just below.
            data.timeLeft = car.sellingTime;
        }
        
        var tick = 0.1f;
        var adBonus = 3;
        // Each unit of tap power removes 3% of the selling time; with a selling time of 50 that is
        // 1.5 seconds.
        float adBonusCoefficient = car.sellingTime / 100 * adBonus; 
        
        if (timeLeft > car.sellingTime)
        {
            data.timeLeft = car.sellingTime;
        }
        
        while (timeLeft >= 0)
        {
            // The countdown pauses during a parking upgrade or while the merchant panel is shown,
            // but data is still saved on every loop.
            if (!Singleton<Parking>.Instance.upgradingInProgress && !Singleton<MerchantPanel>.Instance.isVisible)
            {  
                data.timeLeft -= tick; 
                data.timeLeft -= adBonusCoefficient * speedingUpLevel;    
                speedingUpLevel = 0;
                
                // With a selling time of 50 and 20 left, the bar shows 60.
                float value = ((car.sellingTime - timeLeft) / car.sellingTime) * 100;
                appearance.SetProgressbarValue(value);
            }  
            
            Singleton<Player>.Instance.SaveCarSeller(data);
             
            if (!Singleton<OfflineIncomeManager>.Instance.isSpeedUpOn())
            {
                yield return new WaitForSeconds(tick); 
            }
            else
            {
                // In speed-up mode the loop waits out the rest in one scaled wait, then forces
                // timeLeft below zero to end.
                yield return new WaitForSeconds(timeLeft / OfflineIncomeManager.timeScale); 
                data.timeLeft = -tick;
            }
        }
          
        // Clearing both flags lets the next sale apply its multipliers afresh.
        data.isCurrentlySellingCar = false;
        data.sellingTimeWasReduced = false;
        appearance.HideProgressbar();
        SellCar(car);  
        // Each bought slot sells one more parked car with it.
        for (int i = 0; i < Singleton<QuickUpgrades>.Instance.GetUpgrade(QuickUpgradeType.SellMultipleCarsAtOnce) && Singleton<Parking>.Instance.GetRandomCar() != null; i++)
        {
            SellCar(Singleton<Parking>.Instance.GetRandomCar());
        }
        Singleton<Player>.Instance.SaveParking(Singleton<Parking>.Instance.data);
        Singleton<Player>.Instance.SaveCarSeller(data);
    }
    
    public void SellCar(ParkingCar car)  
    {  
        // MoveSoldCarsAway acts on cars marked this way; the sound is skipped in speed-up mode.
        car.data.state = ParkingCarState.WaitingToLeave;
        Singleton<Parking>.Instance.MoveSoldCarsAway();
        Singleton<Achievements>.Instance.AddAmountToAchievement(1, AchievementType.SellCar); 
        Singleton<Tournaments>.Instance.OnCarWasSold();
         
        if (!Singleton<OfflineIncomeManager>.Instance.isSpeedUpOn())
        {
            Singleton<Sounds>.Instance.PlaySound(SoundName.CarSold); 
        }
    }
    
    public void SpeedUp()  
    {
        // One tap adds 1, plus the power-up factor rounded to an integer, plus the bonus and
        // quick-upgrade tap power.
        speedingUpLevel += 1;
        speedingUpLevel += Convert.ToInt32(Singleton<PowerupsController>.Instance.GetHigherTapPowerFactor());
        speedingUpLevel += Singleton<Bonuses>.Instance.GetPlayersTapingPower() + Singleton<QuickUpgrades>.Instance.GetUpgrade(QuickUpgradeType.PlayersTapingPower);
    }
    
    public long GetCarOrSubassemblyPrice(long originalPrice) 
    {
        // Convert.ToInt64 rounds the scaled price to the nearest whole value.
        return Convert.ToInt64(Singleton<Bonuses>.Instance.GetBonusToEarningsPrice(originalPrice) * Singleton<PowerupsController>.Instance.GetMoreExpensiveCarsFactor() * Singleton<QuickUpgrades>.Instance.GetUpgrade(QuickUpgradeType.IncomeMultiplier));
    }
    
    public bool IsCurrentlySellingCar(ParkingCar car)
    {
        // Matches only the saved id and does not check whether a sale is running.
        return car.id == data.nextCarId;
    }
    
    public void SellCars(float percentageOfCarsToSell)
    {
        StartCoroutine(SellCarsWithDelay(percentageOfCarsToSell));
    }
    
    IEnumerator SellCarsWithDelay(float percentageOfCarsToSell)
    {
        // Convert.ToInt32 rounds half to even, so 0.25 of 10 cars gives 2. The loop stops early
        // once no car is returned.
        int amount = Convert.ToInt32(percentageOfCarsToSell * Singleton<Parking>.Instance.parkingCars.Count);
        var delay = 1f;
        
        for (int i = 0; i < amount; i++)
        {
            var car = Singleton<Parking>.Instance.GetRandomCar(nextCar);
            if (car != null)
            {
                SellCar(car);
                yield return new WaitForSeconds(delay);
            }
            else
            {
                break;
            }
        }
    } 
}
