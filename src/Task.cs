/*
 * Holds one timed car-building job with its count and its money, fan and crystal costs; Start
 * stamps the begin moment from Player's clock and FinishTime adds the duration to it.
 */
using System;

public class Task
{

	public int carId;
	public string carName;
	public int numberOfCarsToBuild;
	public float time;
	public DateTime startedAt;
	public int priceMoney;
	public int priceFans;
	public int priceCrystals;

	public Task(int carId, string carName, int numberOfCarsToBuild, float time, int priceMoney, int priceFans, int priceCrystals)
	{
		this.carId = carId;
		this.carName = carName;
		this.numberOfCarsToBuild = numberOfCarsToBuild;
		this.time = time;
		this.priceMoney = priceMoney;
		this.priceFans = priceFans;
		this.priceCrystals = priceCrystals;
	}
	public void Start()
	{
		startedAt = Player.DateTimeUtcNow();
	}
	public DateTime FinishTime()
	{
		// time counts seconds; before Start runs, startedAt is default(DateTime), so the result is
		// time seconds after DateTime.MinValue.
		return startedAt.AddSeconds(time);
	}
}
