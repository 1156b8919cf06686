using Newtonsoft.Json;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// This powerup is paid for with premium currency. Depending on its type, it either sells part of
/// the current cars at once or switches on a timed bonus through PowerupBonuses.
/// </summary>
public class RoePowerup : DefaultPowerup
{
    public Sprite icon;
    /// <summary>
    /// The `new` modifier hides the base class member named duration. Code holding a DefaultPowerup
    /// reference reads the base member, not this field, so values set here are only seen through a
    /// RoePowerup reference.
    /// </summary>
    public new int duration;

    public string bonusDescription;
    /// <summary>
    /// Only InstantSellCars triggers an immediate sale in OnActivateBonus. Any other value is
    /// treated as a timed bonus.
    /// </summary>
    public RoePowerupType roePowerupType;
    public float bonusFactor;
    /// <summary>
    /// These flags are static, so one value is shared by every RoePowerup instance rather than kept
    /// per object.
    /// </summary>
    public static bool fasterCarsProductionPowerupIsOn;
    public static bool fasterCarsSellingPowerupIsOn;
    public static bool moreExpensiveCarsPowerupIsOn;
    /// <summary>
    /// These are the lower and upper bounds of the fraction of cars sold by the instant-sale
    /// effect.
    /// </summary>
    private const float MinSellValue = 0.1f;
    private const float MaxSellValue = 0.3f;

#if BB_OBFUSCATOR_DECOYS // the obfuscator's decoys: no base method, nothing calls them
    protected override void __BB_OBFUSCATOR_ABABB()
    {
        if (roePowerupType == RoePowerupType.FasterCarsSelling)
        {
            Singleton<CarSeller>.Instance.__BB_OBFUSCATOR_AABAAB(Random.Range(1403f, 477f));
            PrepareNext();
        }
        else
        {
            Singleton<PowerupBonuses>.Instance.ActivateRoeBonus(this);
        }

        Singleton<Sounds>.Instance.__BB_OBFUSCATOR_BBBBBB((SoundName) (-97f));
    }

    protected override void __BB_OBFUSCATOR_BBAAB()
    {
        if (roePowerupType == (RoePowerupType) 5)
        {
            Singleton<CarSeller>.Instance.__BB_OBFUSCATOR_BAAAAB(Random.Range(545f, 1728f));
            PrepareNext();
        }
        else
        {
            Singleton<PowerupBonuses>.Instance.__BB_OBFUSCATOR_AAAABB(this);
        }

        Singleton<Sounds>.Instance.PlaySound(SoundName.PrestigeOffer);
    }

    protected override void __BB_OBFUSCATOR_BBB()
    {
        if (roePowerupType == RoePowerupType.InstantSellCars)
        {
            Singleton<CarSeller>.Instance.__BB_OBFUSCATOR_BAAAAB(Random.Range(66f, 252f));
            PrepareNext();
        }
        else
        {
            Singleton<PowerupBonuses>.Instance.__BB_OBFUSCATOR_BBAABB(this);
        }

        Singleton<Sounds>.Instance.__BB_OBFUSCATOR_BBBBB((SoundName) 72f);
    }

    protected override void __BB_OBFUSCATOR_AAABB()
    {
        if (roePowerupType == (RoePowerupType) 8)
        {
            Singleton<CarSeller>.Instance.__BB_OBFUSCATOR_AABAABB(Random.Range(1866f, 11f));
            PrepareNext();
        }
        else
        {
            Singleton<PowerupBonuses>.Instance.ActivateRoeBonus(this);
        }

        Singleton<Sounds>.Instance.__BB_OBFUSCATOR_ABAAAB((SoundName) 101f);
    }

    protected override void __BB_OBFUSCATOR_BBAAAB()
    {
        if (roePowerupType == (RoePowerupType) 6)
        {
            Singleton<CarSeller>.Instance.__BB_OBFUSCATOR_AABAAB(Random.Range(1976f, 776f));
            PrepareNext();
        }
        else
        {
            Singleton<PowerupBonuses>.Instance.__BB_OBFUSCATOR_BBAABB(this);
        }

        Singleton<Sounds>.Instance.__BB_OBFUSCATOR_BBBAB((SoundName) 48f);
    }

    protected override void __BB_OBFUSCATOR_AAABAB()
    {
        if (roePowerupType == RoePowerupType.InstantSellCars)
        {
            Singleton<CarSeller>.Instance.__BB_OBFUSCATOR_AABAAB(Random.Range(5f, 1054f));
            PrepareNext();
        }
        else
        {
            Singleton<PowerupBonuses>.Instance.__BB_OBFUSCATOR_AAAABB(this);
        }

        Singleton<Sounds>.Instance.__BB_OBFUSCATOR_ABAAAB((SoundName) 122f);
    }
#endif

    /// <summary>
    /// Applies the powerup's effect, chosen by roePowerupType. It either sells cars now or starts a
    /// timed bonus, then plays the power-up sound.
    /// </summary>
    protected override void OnActivateBonus()
    {
        if (roePowerupType == RoePowerupType.InstantSellCars)
        {
            // The argument is a fraction picked from 0.1 to 0.3, both ends included for the float
            // overload of Random.Range. A roll of 0.2 passes 0.2, so about a fifth of the current
            // cars are sold at once.
            Singleton<CarSeller>.Instance.SellCars(Random.Range(MinSellValue, MaxSellValue));
            // This branch calls PrepareNext right away because an instant sale has no running
            // time. The timed branch below hands the instance over and leaves the next powerup
            // alone here.
            PrepareNext();
        }
        else
        {
            // Every type other than InstantSellCars goes through the bonus manager. This instance
            // carries the duration, bonusFactor and type for that bonus.
            Singleton<PowerupBonuses>.Instance.ActivateRoeBonus(this);
        }

        // The sound plays on both branches, after the sale or the bonus hand-off has already run.
        Singleton<Sounds>.Instance.PlaySound(SoundName.PowerUp);
    }

#if BB_OBFUSCATOR_DECOYS // the obfuscator's decoys: no base method, nothing calls them
    protected override void __BB_OBFUSCATOR_BAAAAB()
    {
        if (roePowerupType == RoePowerupType.MoreExpensiveCars)
        {
            Singleton<CarSeller>.Instance.SellCars(Random.Range(34f, 445f));
            PrepareNext();
        }
        else
        {
            Singleton<PowerupBonuses>.Instance.__BB_OBFUSCATOR_AAAABB(this);
        }

        Singleton<Sounds>.Instance.PlaySound(SoundName.ButtonPressed);
    }

    protected override void __BB_OBFUSCATOR_ABBBB()
    {
        if (roePowerupType == (RoePowerupType) 5)
        {
            Singleton<CarSeller>.Instance.__BB_OBFUSCATOR_AABAAB(Random.Range(1263f, 1224f));
            PrepareNext();
        }
        else
        {
            Singleton<PowerupBonuses>.Instance.__BB_OBFUSCATOR_BBAABB(this);
        }

        Singleton<Sounds>.Instance.PlaySound((SoundName) (-12f));
    }

    protected override void __BB_OBFUSCATOR_ABB()
    {
        if (roePowerupType == RoePowerupType.FasterCarsProduction)
        {
            Singleton<CarSeller>.Instance.__BB_OBFUSCATOR_AABAABB(Random.Range(184f, 489f));
            PrepareNext();
        }
        else
        {
            Singleton<PowerupBonuses>.Instance.__BB_OBFUSCATOR_BAAAAB(this);
        }

        Singleton<Sounds>.Instance.__BB_OBFUSCATOR_BBAAAB(SoundName.ButtonPressed);
    }
#endif

    /// <summary>
    /// Awake runs when the object is loaded, before any Start. Every Roe instance gets the same
    /// name and takes its positions from PowerupsController.roePositions.
    /// </summary>
    private void Awake()
    {
        powerupName = "Roe";
        spawnPoints = PowerupsController.roePositions;
    }

#if BB_OBFUSCATOR_DECOYS // the obfuscator's decoys: no base method, nothing calls them
    protected override void __BB_OBFUSCATOR_ABAB()
    {
        if (roePowerupType == (RoePowerupType) 8)
        {
            Singleton<CarSeller>.Instance.__BB_OBFUSCATOR_ABBBB(Random.Range(1309f, 1808f));
            PrepareNext();
        }
        else
        {
            Singleton<PowerupBonuses>.Instance.__BB_OBFUSCATOR_AAAABB(this);
        }

        Singleton<Sounds>.Instance.__BB_OBFUSCATOR_BBBBBB((SoundName) (-7f));
    }

    protected override void __BB_OBFUSCATOR_BAAAB()
    {
        if (roePowerupType == (RoePowerupType) 5)
        {
            Singleton<CarSeller>.Instance.__BB_OBFUSCATOR_AABAABB(Random.Range(1056f, 1266f));
            PrepareNext();
        }
        else
        {
            Singleton<PowerupBonuses>.Instance.__BB_OBFUSCATOR_BAAAAB(this);
        }

        Singleton<Sounds>.Instance.PlaySound((SoundName) 32f);
    }

    protected override void __BB_OBFUSCATOR_BAABB()
    {
        if (roePowerupType == RoePowerupType.FasterCarsProduction)
        {
            Singleton<CarSeller>.Instance.__BB_OBFUSCATOR_BABABB(Random.Range(826f, 781f));
            PrepareNext();
        }
        else
        {
            Singleton<PowerupBonuses>.Instance.ActivateRoeBonus(this);
        }

        Singleton<Sounds>.Instance.PlaySound((SoundName) (-60f));
    }

    protected override void __BB_OBFUSCATOR_BBBB()
    {
        if (roePowerupType == RoePowerupType.InstantSellCars)
        {
            Singleton<CarSeller>.Instance.__BB_OBFUSCATOR_AABAABB(Random.Range(1366f, 1417f));
            PrepareNext();
        }
        else
        {
            Singleton<PowerupBonuses>.Instance.__BB_OBFUSCATOR_BBAABB(this);
        }

        Singleton<Sounds>.Instance.__BB_OBFUSCATOR_BBBBBB((SoundName) 53f);
    }

    protected override void __BB_OBFUSCATOR_BAABAB()
    {
        if (roePowerupType == RoePowerupType.MoreExpensiveCars)
        {
            Singleton<CarSeller>.Instance.__BB_OBFUSCATOR_BABABB(Random.Range(733f, 251f));
            PrepareNext();
        }
        else
        {
            Singleton<PowerupBonuses>.Instance.__BB_OBFUSCATOR_BAABAB(this);
        }

        Singleton<Sounds>.Instance.__BB_OBFUSCATOR_BBAAAB((SoundName) 59f);
    }

    protected override void __BB_OBFUSCATOR_AABAAB()
    {
        if (roePowerupType == (RoePowerupType) 7)
        {
            Singleton<CarSeller>.Instance.SellCars(Random.Range(1632f, 221f));
            PrepareNext();
        }
        else
        {
            Singleton<PowerupBonuses>.Instance.__BB_OBFUSCATOR_AABBAB(this);
        }

        Singleton<Sounds>.Instance.__BB_OBFUSCATOR_BBBBBB((SoundName) 30f);
    }

    protected override void __BB_OBFUSCATOR_AABBB()
    {
        if (roePowerupType == (RoePowerupType) 7)
        {
            Singleton<CarSeller>.Instance.__BB_OBFUSCATOR_BABABB(Random.Range(765f, 1770f));
            PrepareNext();
        }
        else
        {
            Singleton<PowerupBonuses>.Instance.ActivateRoeBonus(this);
        }

        Singleton<Sounds>.Instance.__BB_OBFUSCATOR_BBBAB((SoundName) (-82f));
    }

    protected override void __BB_OBFUSCATOR_ABBAAB()
    {
        if (roePowerupType == (RoePowerupType) 7)
        {
            Singleton<CarSeller>.Instance.__BB_OBFUSCATOR_BABABB(Random.Range(1167f, 1952f));
            PrepareNext();
        }
        else
        {
            Singleton<PowerupBonuses>.Instance.__BB_OBFUSCATOR_BBAABB(this);
        }

        Singleton<Sounds>.Instance.__BB_OBFUSCATOR_BBBAB((SoundName) (-81f));
    }

    protected override void __BB_OBFUSCATOR_BABAB()
    {
        if (roePowerupType == (RoePowerupType) 5)
        {
            Singleton<CarSeller>.Instance.__BB_OBFUSCATOR_AABAAB(Random.Range(195f, 1797f));
            PrepareNext();
        }
        else
        {
            Singleton<PowerupBonuses>.Instance.__BB_OBFUSCATOR_BBAABB(this);
        }

        Singleton<Sounds>.Instance.PlaySound((SoundName) (-54f));
    }

    protected override void __BB_OBFUSCATOR_ABBAB()
    {
        if (roePowerupType == RoePowerupType.FasterCarsProduction)
        {
            Singleton<CarSeller>.Instance.__BB_OBFUSCATOR_ABBBB(Random.Range(876f, 755f));
            PrepareNext();
        }
        else
        {
            Singleton<PowerupBonuses>.Instance.__BB_OBFUSCATOR_AAAABB(this);
        }

        Singleton<Sounds>.Instance.__BB_OBFUSCATOR_BBBBB(SoundName.CarUpgradeBought);
    }

    protected override void __BB_OBFUSCATOR_ABABAB()
    {
        if (roePowerupType == RoePowerupType.MoreExpensiveCars)
        {
            Singleton<CarSeller>.Instance.__BB_OBFUSCATOR_AABAABB(Random.Range(961f, 193f));
            PrepareNext();
        }
        else
        {
            Singleton<PowerupBonuses>.Instance.__BB_OBFUSCATOR_BAAAAB(this);
        }

        Singleton<Sounds>.Instance.__BB_OBFUSCATOR_BBBBBB((SoundName) 122f);
    }

    protected override void __BB_OBFUSCATOR_BABAAB()
    {
        if (roePowerupType == (RoePowerupType) 8)
        {
            Singleton<CarSeller>.Instance.__BB_OBFUSCATOR_ABBBB(Random.Range(197f, 784f));
            PrepareNext();
        }
        else
        {
            Singleton<PowerupBonuses>.Instance.__BB_OBFUSCATOR_BAABAB(this);
        }

        Singleton<Sounds>.Instance.__BB_OBFUSCATOR_BBBBB((SoundName) (-116f));
    }

    protected override void __BB_OBFUSCATOR_BAAB()
    {
        if (roePowerupType == RoePowerupType.FasterCarsProduction)
        {
            Singleton<CarSeller>.Instance.__BB_OBFUSCATOR_AABAABB(Random.Range(955f, 1544f));
            PrepareNext();
        }
        else
        {
            Singleton<PowerupBonuses>.Instance.__BB_OBFUSCATOR_AAAABB(this);
        }

        Singleton<Sounds>.Instance.__BB_OBFUSCATOR_BBBBB((SoundName) (-80f));
    }

    protected override void __BB_OBFUSCATOR_ABBBAB()
    {
        if (roePowerupType == (RoePowerupType) 5)
        {
            Singleton<CarSeller>.Instance.__BB_OBFUSCATOR_ABBBB(Random.Range(424f, 16f));
            PrepareNext();
        }
        else
        {
            Singleton<PowerupBonuses>.Instance.__BB_OBFUSCATOR_BBAABB(this);
        }

        Singleton<Sounds>.Instance.__BB_OBFUSCATOR_BBBAB((SoundName) (-45f));
    }

    protected override void __BB_OBFUSCATOR_BBBAAB()
    {
        if (roePowerupType == RoePowerupType.MoreExpensiveCars)
        {
            Singleton<CarSeller>.Instance.SellCars(Random.Range(1302f, 1789f));
            PrepareNext();
        }
        else
        {
            Singleton<PowerupBonuses>.Instance.__BB_OBFUSCATOR_BAABAB(this);
        }

        Singleton<Sounds>.Instance.__BB_OBFUSCATOR_BBBBBB((SoundName) 99f);
    }
#endif
}
