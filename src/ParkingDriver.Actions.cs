/*
 * Moves parked and arriving cars one waypoint at a time, letting a car step only onto a free
 * waypoint. Each successful move starts a pass over every car in priority order. When a waypoint
 * is blocked, a coroutine repeats those passes until a deadline that each block pushes 60 seconds
 * ahead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public partial class ParkingDriver {
	public const double waitingTimeWhenNextCarCanArrive = 0.1;
	const float nearFutureSeconds = 60f;

	DateTime nearFutureWaitingTime;
	bool isWaitingForNextCallAction;

	void TryToMoveWaitingCarsInNearFuture() {
		// Each call moves the deadline forward, and the flag keeps just one coroutine running.
		nearFutureWaitingTime = DateTime.UtcNow.AddSeconds(nearFutureSeconds);
		if (!isWaitingForNextCallAction)
			StartCoroutine(TryToMoveWaitingCars());
	}

	IEnumerator TryToMoveWaitingCars() {
		isWaitingForNextCallAction = true;

		float waitingTime;

		while (DateTime.UtcNow < nearFutureWaitingTime) {
			MoveWaitingCars();
			waitingTime = (float)waitingTimeWhenNextCarCanArrive;
			// Passes are spaced 0.1 + 0.1 = 0.2 seconds apart.
			yield return new WaitForSeconds((float)waitingTimeWhenNextCarCanArrive + waitingTime);
		}

		isWaitingForNextCallAction = false;
	}

	void MoveWaitingCars() {
		object order(ParkingCar car) => car.MovingPriority();
		// Ready cars get a negated spot number. At equal priority, non-Ready cars on spots 5 and 3
		// go 5 then 3, but Ready ones go 3 then 5, since −3 sorts above −5.
		int parkingSpotOrderNumber(ParkingCar car) => car.GetParkingSpotNumber() *
			(car.state == ParkingCarState.Ready ? -1 :  1);

		List<ParkingCar> cars = Parking.Instance.parkingCars;
		var orderedCars = cars.OrderByDescending(order)
			.ThenByDescending(parkingSpotOrderNumber);
		foreach (ParkingCar car in orderedCars)
			MoveParkingCar(car, true);
	}

	public void MoveParkingCar(ParkingCar car, bool moveWaitingCarsAfterMoving = true) {
		if (!car.IsReadyToMove())
			return;

		// A new car starts its way at the entry of the car park.
		if (car.sourceWaypoint == null) {
			car.sourceWaypoint = GetWaypointByID("init");
			car.transform.position = car.sourceWaypoint.transform.position;
		}
		Waypoint sourceWaypoint = car.sourceWaypoint;
		Waypoint nextWaypoint = GetNextWaypointToParkingSpot(
			car.parkingSpot,
			sourceWaypoint,
			!car.isMovingAway
		);
		if (!CarCanMoveToWaypoint(car, nextWaypoint))
			return;

		car.SetNextWaypoint(nextWaypoint);
		car.Move();

		// Each successful move starts a fresh pass over all cars.
		if (moveWaitingCarsAfterMoving)
			MoveWaitingCars();
	}

	bool CarCanMoveToWaypoint(ParkingCar car, Waypoint next) {
		// The away waypoint and the underground spot accept any number of cars.
		if (next.IsAwayWaypoint() ||
			next.GetParkingSpotNumber() == Parking.undergroundParkingSpotNumber)
			return true;

		if (!next.CanCarArriveHere()) {
			TryToMoveWaitingCarsInNearFuture();
			return false;
		}

		foreach (ParkingCar aCar in Parking.Instance.parkingCars) {
			if (aCar.id == car.id)
				continue;

			bool anotherCarIsMoving = aCar.state == ParkingCarState.Moving;
			// A car standing still on the waypoint blocks it, but a moving one leaving it does
			// not; a car heading there blocks it either way.
			bool waypointIsSourceOfOtherCar = next == aCar.sourceWaypoint && !anotherCarIsMoving;
			if (waypointIsSourceOfOtherCar)
				return false;

			bool waypointIsTargetOfOtherCar = next == aCar.targetWaypoint;
			if (waypointIsTargetOfOtherCar)
				return false;
		}

		return true;
	}

}
