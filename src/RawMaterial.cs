using UnityEngine;

/// <summary>
/// The raw material of one stand (number counts from 1, like the stands). The stock is kept in the
/// storehouse's data.
/// </summary>
public class RawMaterial : MonoBehaviour
{
    public int number;
    /// <summary>
    /// Price of one unit before the bonuses.
    /// </summary>
    public int price;
    public int sellPrice;

    public int quantity
    {
        get
        {
            return Singleton<Player>.Instance.GetRawMaterialQuantity(number);
        }
        set
        {
            Singleton<Storehouse>.Instance.data.rawMaterials[number] = value;
        }
    }

    /// <summary>
    /// Blocked while the stand of this material is not built.
    /// </summary>
    [HideInInspector]
    public bool blocked;

    /// <summary>
    /// Price of one unit with the bonus that lowers the prices of raw materials.
    /// </summary>
    public int GetPrice()
    {
        return Mathf.CeilToInt(price * Singleton<Bonuses>.Instance.GetReducingPriceOfRawMaterials() * Singleton<QuickUpgrades>.Instance.GetUpgrade(QuickUpgradeType.RawMaterialPrices));
    }

    /// <summary>
    /// Buys amount units for the stand, if the storehouse has the place and the player the money.
    /// </summary>
    public void Buy(GameObject amountText, int amount)
    {
        if (!Singleton<Storehouse>.Instance.ThereIsEnoughCapacity(amount))
        {
            EventManager.TriggerEvent("Storehouse:notEnoughPlace");
            return;
        }
        int price = Singleton<Storehouse>.Instance.GetPriceForBuyingMaterials(number, amount, false);
        if (!Player.HasEnoughMoney((ulong)price))
        {
            EventManager.TriggerEvent("Storehouse:notEnoughMoney");
            return;
        }
        Singleton<Storehouse>.Instance.AddRawMaterialsToStand(number, amount, price);
    }

    /// <summary>
    /// Sells amount units of the stand's stock back at sellPrice, if there are that many.
    /// </summary>
    public void Sell(int amount)
    {
        if (quantity < amount)
        {
            EventManager.TriggerEvent("Storehouse:notEnoughMaterialsToSell");
            return;
        }
        Player.AddMoney(Singleton<Storehouse>.Instance.GetPriceForSelingMaterials(number, amount));
        Singleton<Storehouse>.Instance.SubstractRawMaterialsFromStand(number, amount);
        AnalyticsEvents.EventsManagerMethods.OnRawMaterialWasSold(amount);
    }
}
