/*
 * Builds the ordered lists of waypoint names that a vehicle follows from the entry to a parking
 * spot, and from that spot out to "away". Underground spots get fixed routes. Other routes join
 * fixed names with a numbered run of waypoints whose bounds come from GetPreParkingSpotWaypoint,
 * and each result is cached by spot number.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoutesTracer : Singleton<RoutesTracer>
{
	private Dictionary<int, List<string>> routesOne;

	private Dictionary<int, List<string>> routesTwo;

	/// <summary>
	/// The caches are created here, so routes can be requested only after Unity has run Start.
	/// </summary>
	private void Start()
	{
		routesOne = new Dictionary<int, List<string>>();
		routesTwo = new Dictionary<int, List<string>>();
	}

	public List<string> GetRouteFromInitToParkingSpot(Waypoint anyWaypoint)
	{
		if (anyWaypoint.isUndergroundParkingSpot)
		{
			return new List<string>
			{
				"init", "underground_turn_1", "underground_turn_2", "underground_turn_2_0", "underground_turn_2_1", "underground_turn_2_2", "underground_turn_3", "underground"
			};
		}
		int parkingSpotNumber = anyWaypoint.GetParkingSpotNumber();
		routesOne.TryGetValue(parkingSpotNumber, out var value);
		if (value != null)
		{
			return value;
		}
		value = new List<string> { "init" };
		if (anyWaypoint.id == "underground")
		{
			value.Add("underground_turn_1");
		}
		value.AddRange(new List<string> { "pass", "entrance", "waypoint00" });
		// Spots up to 18 pass through waypoint19 and waypoint20 first; higher spots start their
		// numbered run at 11 instead of 1.
		if (parkingSpotNumber <= 18)
		{
			value.AddRange(new List<string> { "waypoint19", "waypoint20" });
		}
		int num = 1 + ((parkingSpotNumber > 18) ? 10 : 0);
		// Spot 12 gives waypoint01 to waypoint03 (12 - 9), and spot 20 gives waypoint11 to
		// waypoint12 (20 - 8).
		for (int i = num; i <= GetPreParkingSpotWaypoint(parkingSpotNumber); i++)
		{
			value.Add("waypoint" + i.ToString().PadLeft(2, '0'));
		}
		value.Add("parkingSpot" + parkingSpotNumber.ToString().PadLeft(2, '0'));
		// Add would throw on a duplicate key, but the lookup above returns first for any number
		// already cached.
		routesOne.Add(parkingSpotNumber, value);
		return value;
	}

	public List<string> GetRouteFromParkingSpotToAwayWaypoint(Waypoint anyWaypoint)
	{
		if (anyWaypoint.isUndergroundParkingSpot)
		{
			return new List<string>
			{
				"underground", "underground_turn_3", "underground_turn_4", "underground_turn_5", "underground_turn_5_1", "underground_turn_6", "underground_turn_7", "away"
			};
		}
		int parkingSpotNumber = anyWaypoint.GetParkingSpotNumber();
		routesTwo.TryGetValue(parkingSpotNumber, out var value);
		if (value != null)
		{
			return value;
		}
		value = new List<string> { "init" };
		if (anyWaypoint.id == "underground")
		{
			value.Add("underground_turn_1");
		}
		value.AddRange(new List<string> { "parkingSpot" + parkingSpotNumber.ToString().PadLeft(2, '0') });
		int num = GetPreParkingSpotWaypoint(parkingSpotNumber);
		// The run climbs from the spot's preceding waypoint to 10 for spots up to 18, or to 18
		// otherwise; spot 12 yields waypoint03 to waypoint10.
		for (int num2 = num; num2 <= ((parkingSpotNumber <= 18) ? 10 : 18); num2++)
		{
			value.Add("waypoint" + num2.ToString().PadLeft(2, '0'));
		}
		if (parkingSpotNumber <= 18)
		{
			value.AddRange(new List<string> { "waypoint21", "waypoint22" });
		}
		value.AddRange(new List<string> { "waypoint23", "exit", "halfway_exit", "away" });
		routesTwo.Add(parkingSpotNumber, value);
		return value;
	}

	/// <summary>
	/// Gives the highest numbered waypoint before a spot: spots 1–10 map to themselves, 11–18
	/// subtract 9, 19–26 subtract 8 and higher spots subtract 16, so spot 30 gives 14.
	/// </summary>
	private int GetPreParkingSpotWaypoint(int parkingSpotNum)
	{
		if (parkingSpotNum <= 18)
		{
			return parkingSpotNum - ((parkingSpotNum > 10) ? 9 : 0);
		}
		return parkingSpotNum - ((parkingSpotNum > 10 + 8 * 2) ? 16 : 8);
	}
}
