/// <summary>
/// Pairs a tutorial step with its message text and an extra animation type, all passed to the
/// constructor.
/// </summary>
public class TutorialMessageData
{
	public TutorialStep name;
	public string message;
	public AdditionalAnimationType additionalAnimationType;

	public TutorialMessageData(TutorialStep name, string message, AdditionalAnimationType additionalAnimationType)
	{
		this.name = name;
		this.message = message;
		this.additionalAnimationType = additionalAnimationType;
	}
}
