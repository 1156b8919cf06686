/*
 * Activates a kite powerup: the MoreFans type grants a random number of fans and prepares the next
 * kite, while any other type is handed to the shared bonus system; either path then plays the
 * power-up sound.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class KitePowerup : DefaultPowerup
{
    private const int A = 5;
    private const int B = 25;

    public Sprite icon;

    public int duration;

    public string bonusDescription;

    public KitePowerupType kitePowerupType;

    public float bonusFactor;

    public static bool cheaperRawMaterialsPowerupIsOn;

    public static bool cheaperBuildingsUpgradePowerupIsOn = false;

    public static bool higherTapPowerPowerupIsOn;

    protected override void OnActivateBonus()
    {
        if (this.kitePowerupType == KitePowerupType.MoreFans)
        {
            // Unity's integer Random.Range excludes its upper bound, so this gives 5 to 24 fans.
            int n = UnityEngine.Random.Range(A, B);
            Player.AddFans(n);
            this.PrepareNext();
        }
        else
        {
            Singleton<PowerupBonuses>.Instance.ActivateKiteBonus(this);
        }
        Singleton<Sounds>.Instance.PlaySound(SoundName.PowerUp);
    }

    private void Awake()
    {
        this.powerupName = "Kite";
        // Kites spawn only at the shared kite positions.
        this.spawnPoints = PowerupsController.kitePositions;
    }
}
