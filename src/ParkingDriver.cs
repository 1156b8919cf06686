/*
 * Finds a car's next step on a traced route and looks up waypoints by ID or spot number, ignoring
 * inactive ones.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class ParkingDriver: Singleton<ParkingDriver> {
	public Waypoint awayWaypoint, undergroundParkingSpot;
	public List<Waypoint> parkingSpots, waypoints;

	Waypoint GetNextWaypointToParkingSpot(Waypoint targetParkingSpot, Waypoint sourceWaypoint,
		bool isMovingAway) {
		List<string> route = new List<string>();
		// True takes the route from init to the spot, false the one from the spot to away; the
		// caller passes the negation of the car's isMovingAway.
		if (isMovingAway)
			route = RoutesTracer.Instance.GetRouteFromInitToParkingSpot(targetParkingSpot);
		else
			route = RoutesTracer.Instance.GetRouteFromParkingSpotToAwayWaypoint(targetParkingSpot);

		Waypoint nextWaypoint = GetNextWaypoint(route, sourceWaypoint);

		return nextWaypoint;
	}

	Waypoint GetNextWaypoint(List<string> waypoints, Waypoint block) {
		// If the source isn't on the route, FindIndex gives -1, so the route's first entry is
		// returned.
		int blockIndex = waypoints.FindIndex(id => id == block.id);
		int nextWaypointIndex = blockIndex + 1;
		return GetWaypointByID(waypoints[nextWaypointIndex]);
	}

	internal Waypoint GetParkingSpotByNumber(int number) {
		if (number == Parking.undergroundParkingSpotNumber)
			return undergroundParkingSpot;

		// Number 7 gives "parkingSpot07", 12 gives "parkingSpot12".
		string waypointID = "parkingSpot" + number.ToString().PadLeft(2, '0');
		Waypoint waypoint = GetWaypointInList(parkingSpots, waypointID);
		return waypoint;
	}

	public Waypoint GetWaypointByID(string waypointID) {
		if (waypointID == "away")
			return awayWaypoint;

		// Regular waypoints win over parking spots sharing an ID; null if neither list has an
		// active match.
		Waypoint waypoint = GetWaypointInList(waypoints, waypointID);
		if (waypoint != null)
			return waypoint;

		waypoint = GetWaypointInList(parkingSpots, waypointID);
		return waypoint;
	}

	Waypoint GetWaypointInList(List<Waypoint> waypoints, string waypointID) {
		foreach (Waypoint waypoint in waypoints)
			if (waypoint.gameObject.activeInHierarchy && waypoint.id == waypointID)
				return waypoint;

		return null;
	}

}
