/*
 * Keeps five resource counts and checks, adds or removes the amounts a car type needs, looked up
 * per resource in Car.CarTable. A level from the OfflineIncome singleton means the first that-many
 * resources need neither checking nor subtracting. HasEnoughResourcesForCar and
 * RemoveResourcesForCar read this level, and removal runs the check first.
 */
using Assets.Scripts.Production_line.OfflineIncome;

namespace Production_line.OfflineIncome
{
public class OfflineStorehouse
{
	private int FirstResourceCount { get; set; }

	private int SecondResourceCount { get; set; }

	private int ThirdResourceCount { get; set; }

	private int FourthResourceCount { get; set; }

	private int FifthResourceCount { get; set; }

	/// <summary>
	/// Overwrites all five counts rather than adding to them.
	/// </summary>
	public void AddResources(int i, int i1, int i2, int i3, int i4)
	{
		FirstResourceCount = i;
		SecondResourceCount = i1;
		ThirdResourceCount = i2;
		FourthResourceCount = i3;
		FifthResourceCount = i4;
	}

	public void AddResourcesForCar(CarType type)
	{
		FirstResourceCount += GetResourceForCar(type, CarParams.FirstResource);
		SecondResourceCount += GetResourceForCar(type, CarParams.SecondResource);
		ThirdResourceCount += GetResourceForCar(type, CarParams.ThirdResource);
		FourthResourceCount += GetResourceForCar(type, CarParams.FourthResource);
		FifthResourceCount += GetResourceForCar(type, CarParams.FifthResource);
	}

	public bool HasEnoughResourcesForCar(CarType type)
	{
		var offlineLevel = Singleton<OfflineIncome>.Instance.HowManyTimesMaterialsWereSubtractedForLastSubassembly();
		var firstResourceRequired = GetResourceForCar(type, CarParams.FirstResource);
		var secondResourceRequired = GetResourceForCar(type, CarParams.SecondResource);
		var thirdResourceRequired = GetResourceForCar(type, CarParams.ThirdResource);
		var fourthResourceRequired = GetResourceForCar(type, CarParams.FourthResource);
		var fifthResourceRequired = GetResourceForCar(type, CarParams.FifthResource);
		// Each clause passes if its count covers the need or the level exempts it: level 2 skips
		// the first and second resources and compares only the third to fifth, while any level of
		// 5 or more returns true.
		return (FirstResourceCount >= firstResourceRequired || offlineLevel > 0)
			&& (SecondResourceCount >= secondResourceRequired || offlineLevel > 1)
			&& (ThirdResourceCount >= thirdResourceRequired || offlineLevel > 2)
			&& (FourthResourceCount >= fourthResourceRequired || offlineLevel > 3)
			&& (FifthResourceCount >= fifthResourceRequired || offlineLevel > 4);
	}

	public void RemoveResourcesForCar(CarType type)
	{
		var offlineLevel = Singleton<OfflineIncome>.Instance.HowManyTimesMaterialsWereSubtractedForLastSubassembly();

		// An insufficient store is left unchanged rather than partly reduced.
		if (!HasEnoughResourcesForCar(type))
			return;

		// Each guard mirrors the exemption in the check: level 0 subtracts all five amounts, level
		// 3 only the fourth and fifth.
		if (offlineLevel < 1)
			FirstResourceCount -= GetResourceForCar(type, CarParams.FirstResource);
		if (offlineLevel < 2)
			SecondResourceCount -= GetResourceForCar(type, CarParams.SecondResource);
		if (offlineLevel < 3)
			ThirdResourceCount -= GetResourceForCar(type, CarParams.ThirdResource);
		if (offlineLevel < 4)
			FourthResourceCount -= GetResourceForCar(type, CarParams.FourthResource);
		if (offlineLevel < 5)
			FifthResourceCount -= GetResourceForCar(type, CarParams.FifthResource);
	}

	private static int GetResourceForCar(CarType type, CarParams param)
	{
		return Car.CarTable[type][param];
	}

    /// <summary>
    /// Indexes 0 to 3 map to the first four counts; any other value, negative ones included,
    /// returns the fifth.
    /// </summary>
    public int GetResourceCount(int i) {
		if (i == 0) {
			return FirstResourceCount;
		} else if (i == 1) {
			return SecondResourceCount;
		} else if (i == 2) {
			return ThirdResourceCount;
		} else if (i == 3) {
			return FourthResourceCount;
		} else {
			return FifthResourceCount;
		}
	}
}
}
