/*
 * Spawns floating popups showing gold, crystal or fan amounts at a world position: each public
 * method clones the prefab through one helper, then calls the matching initializer. Awake puts the
 * most recently awakened controller in the static field.
 */
using UnityEngine;

public class FlyingNumbersController : MonoBehaviour
{
    public static FlyingNumbersController instance;

    public FlyingNumber flyingNumberPrefab;

    public void CreateFlyingNumberGold(long gold, Vector3 pos)
    {
        FlyingNumber flyingNumber = createInstance(pos);
        flyingNumber.InitializeGold(gold);
    }

    FlyingNumber createInstance(Vector3 pos)
    {
        // Passing false keeps the prefab's local transform under this parent; the world position
        // is overwritten right after.
        FlyingNumber flyingNumber = Instantiate(flyingNumberPrefab, transform, false);
        flyingNumber.transform.position = pos;
        return flyingNumber;
    }

    private void Awake()
    {
        instance = this;
    }

    public void CreateFlyingNumberCrystal(long cristal, Vector3 pos)
    {
        FlyingNumber flyingNumber = createInstance(pos);
        flyingNumber.InitializeCrystal(cristal);
    }

    public void CreateFlyingNumberFans(long fans, Vector3 pos)
    {
        FlyingNumber flyingNumber = createInstance(pos);
        flyingNumber.InitializeFans(fans);
    }
}
