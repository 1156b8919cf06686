using UnityEngine;
using System;
using TMPro;
using UnityEngine.UI;

public class RawMaterialView : MonoBehaviour
{
    /// <summary>
    /// Every button action and display update dereferences this field.
    /// </summary>
    public RawMaterial materialClass;
    public string materialName;

    public int buyPrice;
    public Text numberText;
    public TextMeshProUGUI buyPriceText;
    public TextMeshProUGUI sellPricesText;
    public Sprite raw;
    int currentBuyPrice;
    int sellPrice;


    /// <summary>
    /// Prices are recalculated before the quantity text is refreshed. Both read the current state
    /// of materialClass, which must be assigned before any of the update methods run.
    /// </summary>
    public void UpdateInformation(int costsMultiplier)
    {
        updatePrices(costsMultiplier);
        updateQuantity();
    }
    void updateQuantity()
    {
        numberText.text = materialClass.quantity.ToString();
    }
    void refreshQuantity()
    {
        numberText.text = materialClass.quantity.ToString();
    }
    void showQuantity()
    {
        numberText.text = materialClass.quantity.ToString();
    }

    public void Buy()
    {
        // The quantity text object is passed to the material, together with 0, as the target of
        // the purchase.
        materialClass.Buy(numberText.gameObject, 0);
    }
    public void QuickBuy()
    {
        materialClass.Buy(numberText.gameObject, 0);
    }
    public void Sell()
    {
        materialClass.Sell(StorehousePanel.instance.selectedQuantity);
    }
    public void SellAlt()
    {
        materialClass.Sell(StorehousePanel.instance.selectedQuantity);
    }
    public void QuickSell()
    {
        materialClass.Sell(StorehousePanel.instance.selectedQuantity);
    }
    // The obfuscator's decoys (their RawMaterial members and strings exist nowhere) stay out of the build.
#if BB_OBFUSCATOR_DECOYS
    public void UBuy()
    {
        materialClass.UBuy();
    }
    public void UBuyAlt()
    {
        materialClass.UBuy();
    }
    public void USell()
    {
        materialClass.markUnSell();
    }
    public void BuyWithEffect()
    {
        materialClass.BuyWithEffect(numberText.gameObject, 0);
    }
    public void BuyWithEffectAlt()
    {
        materialClass.BuyWithEffect(numberText.gameObject, 0);
    }
    public void SellWithEffect()
    {
        materialClass.SellWithEffect(numberText.gameObject, 0);
    }
    public void updateInformation2(int costsMultiplier)
    {
        updateUpgradePrices(costsMultiplier);
        refreshQuantity();
    }
    public void updateInformation3(int costsMultiplier)
    {
        updateMarketPrices(costsMultiplier);
        updateQuantity();
    }
    public void updateInformation4(int costsMultiplier)
    {
        updateUpgradePrices(costsMultiplier);
        showQuantity();
    }
    public void BuyUF()
    {
        materialClass.BuyUF();
    }
    public void SellUF()
    {
        materialClass.SellUF();
    }
    public void SellUFAlt()
    {
        materialClass.SellUF();
    }
#endif
    void updatePrices(int a)
    {
        // Buy price is base price times (1.05 - 0.05 * upgrade level), so each level takes off
        // five percent of the base. With base 100: level 0 gives 105, level 1 gives 100, level 2
        // gives 95. At level 21 the price reaches 0, and higher levels make it negative.
        float aa = 1.05f * materialClass.GetPrice() - 0.05f * SpolkaUlepszenia.A.PobierzPoziomUlepszenia("Tańsze surowce") * materialClass.GetPrice();
        // The sell price is scaled by the same factor and the same upgrade level as the buy price,
        // so the gap between them keeps its proportion.
        float bb = 1.05f * materialClass.sellPrice - 0.05f * SpolkaUlepszenia.A.PobierzPoziomUlepszenia("Tańsze surowce") * materialClass.sellPrice;
        // Convert.ToInt32 rounds to the nearest integer, with halves going to the even neighbour.
        // For example, 102.5 becomes 102.
        currentBuyPrice = Convert.ToInt32(aa);
        sellPrice = Convert.ToInt32(bb);
        // The multiplier is applied after rounding, so the shown total is always a multiple of the
        // rounded unit price.
        buyPriceText.text = Gra.abs.Cena(a * currentBuyPrice) + " " + Gra.abs.AABAB;
        sellPricesText.text = Gra.abs.Cena(a * sellPrice) + " " + Gra.abs.AABAB;
    }
#if BB_OBFUSCATOR_DECOYS

    void updateUpgradePrices(int costsMultiplier)
    {
        float aa = 508f * materialClass.GetPrice() - 662f * SpolkaUlepszenia.A.PobierzPoziom("Zmniejsz czas budowy") * materialClass.GetPrice();
        float bb = 1252f * materialClass.GetUpgradePrice() - 1061f * SpolkaUlepszenia.A.PobierzPoziomBonusu("TotalCoinsSpent") * materialClass.GetUpgradeSellPrice();
        currentBuyPrice = Convert.ToInt32(aa);
        sellPrice = Convert.ToInt32(bb);
        buyPriceText.text = Gra.abs.Cena(costsMultiplier * currentBuyPrice) + "Zbierz x fanów" + Gra.abs.UFY;
        sellPricesText.text = Gra.abs.FormatujCene(costsMultiplier * sellPrice) + "RealTimeEventListenerHelper#InternalOnRoomConnectedSetChangedCallback" + Gra.abs.UFY;
    }

    void updateMarketPrices(int costsMultiplier)
    {
        float aa = 1012f * materialClass.GetMarketPrice() - 704f * SpolkaUlepszenia.A.PobierzPoziom("-Szkolenie") * materialClass.GetMarketPrice();
        float bb = 1789f * materialClass.GetUpgradeSellPrice() - 1849f * SpolkaUlepszenia.A.PobierzPoziom("%") * materialClass.GetUpgradeSellPrice();
        currentBuyPrice = Convert.ToInt32(aa);
        sellPrice = Convert.ToInt32(bb);
        buyPriceText.text = Gra.abs.FormatujCene(costsMultiplier * currentBuyPrice) + "Roads/Road_storehouse (" + Gra.abs.UFY;
        sellPricesText.text = Gra.abs.Cena(costsMultiplier * sellPrice) + "OtworzylemOknoDzisiaj" + Gra.abs.UFY;
    }
#endif
}
