/*
 * Two storehouse states in namespace States: Locked (0) and Unlocked (1).
 */
namespace States
{
	public enum StorehouseState
	{
		Locked,
		Unlocked
	}
}
