using System;

/// <summary>
/// A worker: an offer of the recruitment department or one hired on a stand (or as the maintenance
/// man) for one shift.
/// </summary>
public class Worker
{
	public int id;
	public string name;
	public string standName;
	public int shift;
	public Perks perk;
	public PerkSpeedAtOneShift perkSpeedAtOneShift;
	public Characteristics characteristics;
	public int availableTraining;
	public Training training;
	public bool trains;
	public Dates dates;
	public int wages;
	public float firstWages;
	public float energy = 1f;
	public bool hiredByPayingCrystals;

	public float Wages()
	{
		return wages;
	}

	public bool IsMaintenancePerson()
	{
		return standName == HumanResources.maintenancePersonStandName;
	}

	/// <summary>
	/// How long the worker may still work on the energy he has.
	/// </summary>
	public float EnergyInSeconds()
	{
		return energy * HumanResources.workTimeOnFullEnergyInSeconds;
	}
}
