/*
 * Keeps four road and corner sprites in step with building eras. On a stand build or upgrade
 * event, or an Initialize call, it takes the lowest era among the stands and the storehouse. It
 * then loads road sprites for that era and corner sprites one era lower, clamped to erasCount.
 * Awake stores the instance in A before Start subscribes.
 */
using System.Collections.Generic;
using UnityEngine;

public class BuildingsAppearanceController : MonoBehaviour
{

    public static BuildingsAppearanceController A;
    private int erasCount = 5;
    
    public SpriteRenderer B, AB, BB, AAB;

    public List<Sprite> BAB, ABB, BBB, AAAB;

    /// <summary>
    /// Each loader adds one to the zero-based era, so era 0 loads the resource numbered (1).
    /// </summary>
    Sprite WczytajGrafikeStorehouseRoadSprites(int era)
    {
        return Resources.Load<Sprite>("Roads/Road_storehouse (" + (era + 1).ToString() + ")");
    }

    Sprite WczytajGrafikeUpperTurnSprites(int era)
    {
        return Resources.Load<Sprite>("Corners/upper/turn_1 (" + (era + 1).ToString() + ")");
    }

    Sprite WczytajGrafikeDepartureRoadSprites(int era)
    {
        return Resources.Load<Sprite>("Roads/Road_departure (" + (era + 1).ToString() + ")");
    }

    Sprite WczytajGrafikeLowerTurnSprites(int era)
    {
        return Resources.Load<Sprite>("Corners/lower/turn_2 (" + (era + 1).ToString() + ")");
    }

    public void Initialize()
    {
        onBuildingUpgraded();
    }

    void Awake()
    {
        A = this;
    }

    void Start()
    {
        EventManager.AddListener("Stand:built", delegate ()
        {
            onBuildingUpgraded();
        });
        EventManager.AddListener("Stand:upgradeCompleted", delegate ()
        {
            onBuildingUpgraded();
        });
        EventManager.AddListener("Storehouse:upgradeCompleted", delegate ()
        {
            onBuildingUpgraded();
        });
        EventManager.AddListener("Parking:upgradeCompleted", delegate ()
        {
            onBuildingUpgraded();
        });
    }

    void onBuildingUpgraded()
    {
        int maxEra = 5;
        List<Stand> stands = Singleton<ProductionController>.Instance.stands;
        // With no stands the loop leaves this at 5, so the storehouse alone sets the road era.
        int lowestStandEra = maxEra;
        for (int i = 0; i < stands.Count; ++i)
        {
            lowestStandEra = Mathf.Min(lowestStandEra, stands[i].GetBuildingEra());
        }
        int storehouseEra = Singleton<Storehouse>.Instance.GetBuildingEra();
        // A storehouse at era 4 is lifted to maxEra, so it cannot hold the road era below the
        // stands.
        if (storehouseEra == 4)
        {
            storehouseEra = maxEra;
        }
        // Example: stands at eras 2 and 3 and storehouse at 4 give a road era of 2 and a turn era
        // of 1.
        int roadEra = Mathf.Min(lowestStandEra, storehouseEra);
        B.sprite = WczytajGrafikeStorehouseRoadSprites(Mathf.Min(erasCount - 1, roadEra));
        AB.sprite = WczytajGrafikeDepartureRoadSprites(Mathf.Min(erasCount - 1, roadEra));
        // Corners lag one era behind the roads, floored at 0.
        int turnEra = Mathf.Max(0, roadEra - 1);
        BB.sprite = WczytajGrafikeUpperTurnSprites(Mathf.Min(erasCount - 1, turnEra));
        AAB.sprite = WczytajGrafikeLowerTurnSprites(Mathf.Min(erasCount - 1, turnEra));
    }
}
