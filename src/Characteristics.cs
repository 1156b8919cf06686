/// <summary>
/// Current accuracy, speed and strength, each paired with its own maximum field.
/// </summary>
public struct Characteristics {
	public int accuracy;
	public int speed;
	public int strength;
	public int maxAccuracy;
	public int maxSpeed;
	public int maxStrength;
}
