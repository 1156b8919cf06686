/// <summary>
/// Four power-up kinds, from instant selling to pricier cars.
/// </summary>
public enum RoePowerupType {
	InstantSellCars,
	FasterCarsProduction,
	FasterCarsSelling,
	MoreExpensiveCars
}
