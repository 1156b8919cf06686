namespace Assets.Scripts.Production_line.OfflineIncome
{
	/// <summary>
	/// The car models in the order they are developed; the value is the car's id.
	/// </summary>
	public enum CarType {
		Compact,
		Sedan,
		Hatchback,
		Minivan,
		Coupe,
		Combi,
		Cabriolet,
		Suv,
		Limousine,
		Offroad,
		Van,
		Lcv,
		Truck,
		Pickup,
		LargeCoupe,
		Dumper
	}
}
