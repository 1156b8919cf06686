/*
 * One company upgrade with its level, price and effect. Level starts at 1, which gives no effect,
 * and each level above 1 adds amount once more.
 */
using System;
using I2.Loc;

public class CompanyUpgrade
{
	public CompanyUpgradeType type;
	public string title;
	public string description;
	public int maxLevel;
	public int amount;
	public int startPrice;
	public UpgradePriceType priceType;
	public int level = 1;

	public CompanyUpgrade(CompanyUpgradeType type, string title, string description, int maxLevel, int amount, int startPrice, UpgradePriceType priceType)
	{
		this.type = type;
		this.title = title;
		this.description = description;
		this.maxLevel = maxLevel;
		this.amount = amount;
		this.startPrice = startPrice;
		this.priceType = priceType;
	}

	public int GetPrice()
	{
		// This price type adds one per level: a start price of 5 at level 3 costs 5 + 3 - 1 = 7.
		if (priceType == UpgradePriceType.EachSubsequentAmountOfCrystalsAddedOne)
			return startPrice + level - 1;
		return startPrice;
	}

	public int GetAmount()
	{
		// Level 1 gives 0; with amount 5, level 4 gives 15.
		return amount * (level - 1);
	}

	public bool IsMaxLevel()
	{
		return level >= maxLevel;
	}

	public string GetDescription()
	{
		return string.Format(LocalizationManager.GetTextTranslation(description), Math.Abs(amount));
	}

	public string GetAmountDescription()
	{
		string amountDescription = (GetAmount() > 0 ? "+" : string.Empty) + GetAmount();
		// A percent sign is added when the untranslated description key contains one.
		return description.Contains("%") ? amountDescription + "%" : amountDescription;
	}
}
