/// <summary>
/// Parking car rotate directions, three of them: Right, Up and Down.
/// </summary>
public enum ParkingCarRotateDirection {
	Right,
	Up,
	Down
}
