namespace Assets.Scripts.Production_line.OfflineIncome
{
	/// <summary>
	/// Taps needed a stand, then the raw materials of stands 1 to 5.
	/// </summary>
	public enum CarParams {
		Taps,
		FirstResource,
		SecondResource,
		ThirdResource,
		FourthResource,
		FifthResource
	}
}
