/// <summary>
/// Three directions, Left, Right and Bottom; there is no Top member.
/// </summary>
public enum Direction {
	Left,
	Right,	
	Bottom	
}
