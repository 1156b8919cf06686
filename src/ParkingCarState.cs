/// <summary>
/// Parking car states in declared order: Init, Ready, Moving, Parked, WaitingToLeave.
/// </summary>
public enum ParkingCarState {
	Init,
	Ready,
	Moving,
	Parked,
	WaitingToLeave
}
