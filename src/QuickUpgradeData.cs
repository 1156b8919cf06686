/*
 * Describes one quick upgrade: the constructor parses a feature string into a number and a display
 * kind, and level counts purchases up to maxLevel. GetPrice compounds the start price once per
 * bought level, either by multiplying or by adding. GetTitle and the progress strings scale the
 * feature linearly by level and format it by kind, using the localization manager for the title
 * text.
 */
using System;
using System.Globalization;
using I2.Loc;

[Serializable]
public class QuickUpgradeData
{
    public QuickUpgradeType        type;
    public int                    era;
    public string                title;
    public string                description;
    public float                feature;
    public QuickUpgradeFeatureType featureType;
    public int                    level;
    public int                    maxLevel;
    public long startPrice;
    public float                priceMultiplierOrAddend;
    public bool                multipliyPrice;
    public PayButtonType       payButtonType;

    public QuickUpgradeData()
    {
    }

    public QuickUpgradeData(QuickUpgradeType type, int era, string title, string feature, int maxLevel, long startPrice, float priceMultiplierOrAddend, PayButtonType payButtonType)
    {
        this.type = type;
        this.era = era;
        this.title = title;
        description = title;

        // "%" is tested before "s", so "5%" becomes Percent 5 and "2s" becomes Seconds 2; the unit
        // is stripped before parsing with the invariant culture.
        if (feature.Contains("%"))
        {
            featureType = QuickUpgradeFeatureType.Percent;
            this.feature = float.Parse(feature.Replace("%", string.Empty), CultureInfo.InvariantCulture);
        }
        else if (feature.Contains("s"))
        {
            featureType = QuickUpgradeFeatureType.Seconds;
            this.feature = float.Parse(feature.Replace("s", string.Empty), CultureInfo.InvariantCulture);
        }
        else if (type == QuickUpgradeType.PlayersTapingPower)
        {
            featureType = QuickUpgradeFeatureType.NumberWithAFraction;
            this.feature = float.Parse(feature, CultureInfo.InvariantCulture);
        }
        else
        {
            featureType = QuickUpgradeFeatureType.Integer;
            this.feature = float.Parse(feature, CultureInfo.InvariantCulture);
        }

        this.maxLevel = maxLevel;
        this.startPrice = startPrice;
        this.priceMultiplierOrAddend = priceMultiplierOrAddend;
        this.payButtonType = payButtonType;
        // Only the default pay button type compounds by multiplication; every other type adds
        // priceMultiplierOrAddend per level.
        multipliyPrice = payButtonType == default(PayButtonType);
    }

    public long GetPrice()
    {
        long price = startPrice;
        // Each step is rounded back to a long, e.g. start 100, factor 1.5, level 2 gives 100 → 150
        // → 225.
        for (int i = 0; i < level; i++)
        {
            price = Convert.ToInt64(multipliyPrice ? price * priceMultiplierOrAddend : price + priceMultiplierOrAddend);
        }
        return price;
    }

    public string GetTitle()
    {
        string reward = "<color=#0552FF>" + GetUpgradeReward() + "</color>";
        string translatedTitle = LocalizationManager.GetTextTranslation(title);
        // The "$" marker in the translated text is swapped for the money sprite tag.
        translatedTitle = translatedTitle.Replace("$", Sprites.moneySprite);

        // A "/1/" placeholder takes the coloured reward inline; without one, the reward is
        // appended after a colon.
        if (translatedTitle.Contains("/1/"))
            return translatedTitle.Replace("/1/", reward);

        return translatedTitle + ": " + reward;
    }

    public bool CanBuyLevel()
    {
        return level < maxLevel;
    }

    public float GetProgress()
    {
        // Float division, so maxLevel 0 yields NaN or infinity instead of throwing.
        return (float)level / maxLevel;
    }

    public string GetProgressDescription()
    {
        // Level 0 shows nothing rather than a zero bonus.
        if (level == 0)
            return string.Empty;

        return GetProgressDescription(level);
    }

    public string GetUpgradeReward()
    {
        // The reward shown for buying is the one-level increment.
        return GetProgressDescription(1);
    }

    public float GetCurrentFeature(int forLevel)
    {
        // Linear in level, e.g. feature 5 at level 3 gives 15.
        return feature * forLevel;
    }

    private string GetProgressDescription(int forLevel)
    {
        string suffix = string.Empty;
        if (featureType == QuickUpgradeFeatureType.Percent)
            suffix = "%";
        else if (featureType == QuickUpgradeFeatureType.Seconds)
            suffix = "s";

        float currentFeature = GetCurrentFeature(forLevel);

        // "0.0#" keeps one or two decimals, e.g. 1.5 at level 3 gives "+4.5"; "+" appears only for
        // positive features.
        if (featureType == QuickUpgradeFeatureType.NumberWithAFraction)
            return (feature > 0f ? "+" : string.Empty) + currentFeature.ToString("0.0#");

        // Integer values go through Convert.ToUInt64, which throws on negatives; Percent and
        // Seconds use ToString with the current culture.
        return (feature > 0f ? "+" : string.Empty)
               + (featureType == QuickUpgradeFeatureType.Integer
                   ? DisplayedAmount.GetDisplayedAmount(Convert.ToUInt64(currentFeature))
                   : currentFeature.ToString())
               + suffix;
    }
}
