/*
 * Computes each level's upgrade price, crystal price and upgrade time. Each public getter lazily
 * fills a static delegate with its private formula, wraps it with Memoize and calls it; the price
 * and time formulas recurse down to a base value at level 2 or below.
 */
using System.Collections.Generic;
using System;

public static class Constants
{
    public static int MaxLevel = 999;
}

public static class UpgradeStatsCalculator
{
	static Func<int, float> _getUpgradePrice;
	static Func<int, float> _getUpgradeTimeSeconds;
	static Func<int, int> _getUpgradePriceIn3Kryszatlki;
	/// <summary>
	/// Returns a closure over its own dictionary, so a key is computed once and then served from
	/// that dictionary by the same closure.
	/// </summary>
	public static Func<Arg, Result> Memoize<Arg, Result>(
		this Func<Arg, Result> function)
	{
		var cache = new Dictionary<Arg, Result>();
		return n =>
		{
			Result value;
			if (!cache.TryGetValue(n, out value))
			{
				value = function(n);
				cache.Add(n, value);
			}
			return value;
		};
	}

	public static float GetUpgradePrice(int levelToBuy)
	{
		if (_getUpgradePrice == null)
			_getUpgradePrice = _getUpgradePrice1;
        
		return _getUpgradePrice
			.Memoize()
				(levelToBuy);
	}

	/// <summary>
	/// Levels 2 and below cost 1000, and each higher level multiplies the previous price by its
	/// bracket's factor: level 3 is 1800 and level 4 is 3240.
	/// </summary>
	private static float _getUpgradePrice1(int levelToBuy)
	{
		if (levelToBuy <= 2)
			return 1000;
	
		if (levelToBuy >= 3 && levelToBuy <= 10)
		{
			return _getUpgradePrice1(levelToBuy - 1) * 1.8f;
		}

		if (levelToBuy >= 11 && levelToBuy <= 20)
		{
			return _getUpgradePrice1(levelToBuy - 1) * 1.5f;
		}

		if (levelToBuy >= 21 && levelToBuy <= 30)
		{
			return _getUpgradePrice1(levelToBuy - 1) * 1.3f;
		}

		if (levelToBuy >= 31 && levelToBuy <= 40)
		{
			return _getUpgradePrice1(levelToBuy - 1) * 1.2f;
		}
		
		return _getUpgradePrice1(levelToBuy - 1) * 1.15f;
	}

	public static float GetUpgradeTimeSeconds(int levelToBuy)
	{
		if (_getUpgradeTimeSeconds == null)
			_getUpgradeTimeSeconds = _getUpgradeTimeSeconds1;
		
		return _getUpgradeTimeSeconds
			.Memoize()
				(levelToBuy);
	}
	
	/// <summary>
	/// Every level's time is the adjusted base for level 2 or below times a chain of factors, so
	/// the result of that base call scales all levels.
	/// </summary>
	private static float _getUpgradeTimeSeconds1(int levelToBuy)
	{
		if (levelToBuy <= 2)
            return Bonusy.B.DodajZmniejszCzasBudowy(120f);
		
		if (levelToBuy >= 3 && levelToBuy <= 10)
		{
			return _getUpgradeTimeSeconds1(levelToBuy - 1) * 1.7f;
		}
		
		if (levelToBuy >= 11 && levelToBuy <= 20)
		{
			return _getUpgradeTimeSeconds1(levelToBuy - 1) * 1.2f;
		}
		
		return _getUpgradeTimeSeconds1(levelToBuy - 1) * 1.05f;
	}

	public static int GetUpgradePriceInCrystals(int levelToBuy)
    {
        if (_getUpgradePriceIn3Kryszatlki == null)
		    _getUpgradePriceIn3Kryszatlki = _getUpgradePriceIn3Kryszatlki1;

        return _getUpgradePriceIn3Kryszatlki
            .Memoize()
                (levelToBuy);
	}

	/// <summary>
	/// Levels below 1 fall through to 20, like levels above 40.
	/// </summary>
	private static int _getUpgradePriceIn3Kryszatlki1(int levelToBuy)
    {
        if ((levelToBuy >= 1) && (levelToBuy <= 10))
        {
            return 2;
        }

        if ((levelToBuy >= 11) && (levelToBuy <= 20))
        {
            return 5;
        }

        if ((levelToBuy >= 21) && (levelToBuy <= 30))
        {
            return 10;
        }

        if ((levelToBuy >= 31) && (levelToBuy <= 40))
        {
            return 15;
        }

        return 20;
	}
}
