/// <summary>
/// Two congratulation kinds: whole production line built, and company was established.
/// </summary>
public enum CongratulationsType {
	WholeProductionLine,
	CompanyWasEstablished
}
