/*
 * Bundles a car with an optional id and a lower-price flag, all set by the constructor.
 */
using Assets.Scripts.Production_line.OfflineIncome;

public class CarContainer
{
	public Car car;

	public int? id;

	public bool lowerPrice;

	public CarContainer(Car car, int? id, bool lowerPrice)
	{
		this.car = car;
		this.id = id;
		this.lowerPrice = lowerPrice;
	}
}
