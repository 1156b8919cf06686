/*
 * Computes the upgrade price, the upgrade time and the crystal cost of skipping an upgrade, by
 * level, for stands and for parking or storehouse buildings. Prices and times start at a level 1
 * base and multiply up level by level, with the multiplier chosen by level band. The
 * reduce-construction-time bonus is applied once, at the level 1 base time. The cheaper-buildings
 * factor is applied once, to the final price.
 */
using System;

public class UpgradeTimeAndPrice : Singleton<UpgradeTimeAndPrice>
{
	/// <summary>
	/// Recurses down to level 1, which costs 1000: level 3 is 1000 × 3 × 3 = 9000, and level 5 is
	/// 27000 × 2.3 = 62100. Level must be at least 1, or the recursion never ends.
	/// </summary>
	private double StandUpgradePrice(int level)
	{
		if (level == 1)
		{
			return 1000.0;
		}
		if (level >= 2 && level <= 4)
		{
			return StandUpgradePrice(level - 1) * 3.0;
		}
		if (level >= 5 && level <= 9)
		{
			return StandUpgradePrice(level - 1) * 2.3;
		}
		if (level >= 10 && level <= 14)
		{
			return StandUpgradePrice(level - 1) * 2.0;
		}
		if (level >= 15 && level <= 19)
		{
			return StandUpgradePrice(level - 1) * 1.6;
		}
		return StandUpgradePrice(level - 1) * 1.3;
	}

	public long GetStandUpgradePrice(int level)
	{
		// The cast truncates the base price before the powerup factor scales it, and
		// Convert.ToInt64 then rounds the product.
		return Convert.ToInt64((long)StandUpgradePrice(level) * Singleton<PowerupsController>.Instance.GetCheaperBuildingsUpgradeFactor());
	}

	/// <summary>
	/// The bonus enters only at level 1, so each higher level scales it through the multipliers:
	/// level 2 takes 180 × bonus × 2.8.
	/// </summary>
	public float GetStandUpgradeTime(int level)
	{
		if (level == 1)
		{
			return 180f * Singleton<Bonuses>.Instance.GetReduceConstrucionTime();
		}
		if (level >= 2 && level <= 4)
		{
			return GetStandUpgradeTime(level - 1) * 2.8f;
		}
		if (level >= 5 && level <= 9)
		{
			return GetStandUpgradeTime(level - 1) * 1.4f;
		}
		if (level >= 10 && level <= 14)
		{
			return GetStandUpgradeTime(level - 1) * 1.2f;
		}
		return GetStandUpgradeTime(level - 1) * 1.1f;
	}

	public int AmountOfCrystalsToSkipUpgradeOfStand(int level)
	{
		if (level <= 4)
		{
			return 3;
		}
		if (level <= 9)
		{
			return 5;
		}
		if (level <= 14)
		{
			return 10;
		}
		if (level <= 19)
		{
			return 15;
		}
		return 20;
	}

	public double ParkingAndStorehouseUpgradePrice(int level)
	{
		if (level == 1)
		{
			return 1000.0;
		}
		if (level >= 2 && level <= 9)
		{
			return ParkingAndStorehouseUpgradePrice(level - 1) * 1.8;
		}
		if (level >= 10 && level <= 19)
		{
			return ParkingAndStorehouseUpgradePrice(level - 1) * 1.5;
		}
		if (level >= 20 && level <= 29)
		{
			return ParkingAndStorehouseUpgradePrice(level - 1) * 1.3;
		}
		// Levels 20–29 return above, so this band takes levels 30–39.
		if (level >= 20 && level <= 39)
		{
			return ParkingAndStorehouseUpgradePrice(level - 1) * 1.2;
		}
		return ParkingAndStorehouseUpgradePrice(level - 1) * 1.15;
	}

	public long GetParkingAndStorehouseUpgradePrice(int level)
	{
		return Convert.ToInt64((long)ParkingAndStorehouseUpgradePrice(level) * Singleton<PowerupsController>.Instance.GetCheaperBuildingsUpgradeFactor());
	}

	public float GetParkingAndStorehouseUpgradeTime(int level)
	{
		if (level == 1)
		{
			return 120f * Singleton<Bonuses>.Instance.GetReduceConstrucionTime();
		}
		if (level >= 2 && level <= 9)
		{
			return GetParkingAndStorehouseUpgradeTime(level - 1) * 1.7f;
		}
		if (level >= 10 && level <= 19)
		{
			return GetParkingAndStorehouseUpgradeTime(level - 1) * 1.2f;
		}
		return GetParkingAndStorehouseUpgradeTime(level - 1) * 1.05f;
	}

	/// <summary>
	/// Thresholds are inclusive: level 10 costs 3 crystals and level 11 costs 5.
	/// </summary>
	public int AmountOfCrystalsToSkipUpgradeOfParkingOrStorehouse(int level)
	{
		if (level <= 10)
		{
			return 3;
		}
		if (level <= 20)
		{
			return 5;
		}
		if (level <= 30)
		{
			return 10;
		}
		if (level <= 40)
		{
			return 15;
		}
		return 20;
	}
}
