using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Starts the power-ups flying over the factory, hands a tap on one to the power-up (timed kites and
/// roes first offer to double their time), sends each hidden one on its next round and turns the
/// running kite and roe bonuses into the factors the line reads.
/// </summary>
public class PowerupsController : Singleton<PowerupsController>
{
    public List<DefaultPowerup> powerups;

    [SerializeField]
    private List<Transform> _kitePositions;
    [SerializeField]
    private List<Transform> _roePositions;

    public static List<Transform> kitePositions { get { return Singleton<PowerupsController>.Instance._kitePositions; } }
    public static List<Transform> roePositions { get { return Singleton<PowerupsController>.Instance._roePositions; } }

    public static Vector3 initialPosition = new Vector3(-100f, -100f, 0f);

    public static bool isTestingMode;

    private const float minTestingTimeout = 5f;
    private const float maxTestingTimeout = 15f;

    private void OnEnable()
    {
        EventManager.AddListener<string, string>("powerupClicked", OnPowerupClicked);
        EventManager.AddListener<string>("powerupHidden", OnPowerupHidden);
    }

    private void OnDisable()
    {
        EventManager.RemoveListener<string, string>("powerupClicked", OnPowerupClicked);
        EventManager.RemoveListener<string>("powerupHidden", OnPowerupHidden);
    }

    private void Start()
    {
        isTestingMode = Singleton<Testing>.Instance.shorterTime;
        PowerupBonuses.Prepare();
        foreach (DefaultPowerup powerup in powerups)
        {
            powerup.gameObject.transform.position = initialPosition;
            // A kite or roe whose bonus still runs comes back when the bonus ends.
            if (powerup is KitePowerup && PowerupBonuses.kiteBonusIsActive || powerup is RoePowerup && PowerupBonuses.roeBonusIsActive)
                continue;
            powerup.Prepare();
        }
    }

    public static float GetRandomTestingTimeout()
    {
        return Random.Range(minTestingTimeout, maxTestingTimeout);
    }

    public static KitePowerup GetKitePowerupById(string id)
    {
        return Singleton<PowerupsController>.Instance.powerups.OfType<KitePowerup>().FirstOrDefault(x => x.powerupId == id);
    }

    public static RoePowerup GetRoePowerupById(string id)
    {
        return Singleton<PowerupsController>.Instance.powerups.OfType<RoePowerup>().FirstOrDefault(x => x.powerupId == id);
    }

    private void OnPowerupClicked(string powerupName, string powerupId)
    {
        DefaultPowerup powerup = powerups.FirstOrDefault(x => x.powerupName == powerupName && x.powerupId == powerupId);
        if (powerup == null)
            return;
        // A timed bonus is offered doubled for an ad; closing that panel fires the power-up.
        if (powerup is KitePowerup && (powerup as KitePowerup).kitePowerupType != KitePowerupType.MoreFans || powerup is RoePowerup && (powerup as RoePowerup).roePowerupType != RoePowerupType.InstantSellCars)
            Singleton<DoublePowerup>.Instance.ShowPanel(powerup);
        else
            powerup.OnPowerupClick();
    }

    private void OnPowerupHidden(string powerupName)
    {
        foreach (DefaultPowerup powerup in powerups.Where(x => x.powerupName == powerupName && !x.gameObject.activeSelf))
        {
            if (powerup is KitePowerup && PowerupBonuses.kiteBonusIsActive || powerup is RoePowerup && PowerupBonuses.roeBonusIsActive)
                continue;
            powerup.Prepare();
        }
    }

    public float GetCheaperBuildingsUpgradeFactor()
    {
        return KitePowerup.cheaperBuildingsUpgradePowerupIsOn ? GetKiteBonusFactor(KitePowerupType.CheaperBuildingsUpgrade) : 1f;
    }

    /// <summary>
    /// Added to the levels of one tap, so it is zero while the bonus is off.
    /// </summary>
    public float GetHigherTapPowerFactor()
    {
        return KitePowerup.higherTapPowerPowerupIsOn ? GetKiteBonusFactor(KitePowerupType.HigherTapPower) : 0f;
    }

    public float GetFasterCarsSellingFactor()
    {
        return RoePowerup.fasterCarsSellingPowerupIsOn ? GetRoeBonusFactor(RoePowerupType.FasterCarsSelling) : 1f;
    }

    public float GetMoreExpensiveCarsFactor()
    {
        return RoePowerup.moreExpensiveCarsPowerupIsOn ? GetRoeBonusFactor(RoePowerupType.MoreExpensiveCars) : 1f;
    }

    private float GetKiteBonusFactor(KitePowerupType type)
    {
        KitePowerup kite = powerups.OfType<KitePowerup>().FirstOrDefault(x => x.kitePowerupType == type);
        return kite != null ? kite.bonusFactor : 1f;
    }

    private float GetRoeBonusFactor(RoePowerupType type)
    {
        RoePowerup roe = powerups.OfType<RoePowerup>().FirstOrDefault(x => x.roePowerupType == type);
        return roe != null ? roe.bonusFactor : 1f;
    }
}
