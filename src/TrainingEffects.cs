/// <summary>
/// Four flags saying whether accuracy, speed, strength and wages will increase.
/// </summary>
public struct TrainingEffects {
	public bool willAccuracyIncrease;
	public bool willSpeedIncrease;
	public bool willStrengthIncrease;
	public bool willWagesIncrease;
}
