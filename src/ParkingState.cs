/*
 * Three states of a parking: None, Ready and Upgrading.
 */
namespace States
{
	public enum ParkingState
	{
		None,
		Ready,
		Upgrading
	}
}
