/*
 * Models one purchasable bonus. Its fixed attributes come from the constructor, while its current
 * level and end date are read from the Player singleton at construction, so that singleton must be
 * ready first. Price, improvement and description text are all derived from level.
 */
using System;
using System.Text;

public class Bonus {
    public readonly string title;
    public readonly string description;
    public readonly BonusType type;
    public readonly BonusPriceType priceType;
    public readonly int price;

    /// <summary>
    /// Mutable level, loaded from the player's stored value. It is the exponent or step count in
    /// every price and improvement calculation.
    /// </summary>
    public int level;
    public readonly int maxLevel;

    public DateTime endDate;

    public long moneyPrice;

    public readonly int feature;
    public readonly bool isPermanent;

    readonly bool hasAdditiveDescription;
    readonly bool hasPercentageDescription;

    public Bonus(string _title, string _description, BonusType _type, BonusPriceType _priceType, int _price, int _maxLevel, int _feature) {
        title = _title;
        description = _description;
        type = _type;
        priceType = _priceType;
        price = _price;
        level = Singleton<Player>.Instance.GetBonusLevel(this);
        maxLevel = _maxLevel;
        endDate = Singleton<Player>.Instance.GetBonusEndDate(this);
        feature = _feature;
        // The description is scanned once here, so the "+" and "%" markers shown later match what
        // the description text contains.
        hasAdditiveDescription = _description.Contains("+");
        hasPercentageDescription = _description.Contains("%");
        isPermanent = _title.Contains("permanentnie");
    }

    public int GetImprovement() {
        return feature * level;
    }

    public bool MaxLevel() {
        return (type == BonusType.Integer || type == BonusType.Percent) && level >= maxLevel;
    }

    public bool ShouldDisplayDescriptionOfAddedImprovement() {
        return (type == BonusType.Integer || type == BonusType.Percent) && level > 0;
    }

    public int GetPrice() {
        // Example with price 10 at level 3: ×2 gives 80, ×1.5 gives 34 (33.75 rounded), +2 gives
        // 16 and +4 gives 22. Any other price type keeps the flat price.
        if (priceType == BonusPriceType.EachSubsequentAmountOfCrystalsMultipliedByTwo) {
            return GetPrice(2f);
        } else if (priceType == BonusPriceType.EachSubsequentAmountOfCrystalsMultipliedByOneAndAHalf) {
            return GetPrice(1.5f);
        } else if (priceType == BonusPriceType.EachSubsequentAmountOfCrystalsAddedTwo) {
            return price + level*2;
        } else if (priceType == BonusPriceType.EachSubsequentAmountOfCrystalsAddedFour) {
            return price + level*4;
        }
        return price;
    }

    public string GetDescriptionOfAddedImprovement() {
        StringBuilder builder = new StringBuilder();
        builder.Append(hasAdditiveDescription ? "+" : string.Empty);
        // Example: feature 5 at level 2 with both markers yields "+10%".
        builder.Append(feature * level);
        builder.Append(hasPercentageDescription ? "%" : string.Empty);
        return builder.ToString();
    }

    public bool ShouldDisplayRemainingTime() {
        return type == BonusType.AddedFans && endDate >= DateTime.UtcNow;
    }

    int GetPrice(float multiplier) {
        return Convert.ToInt32(price * Math.Pow(multiplier, level));
    }
}
