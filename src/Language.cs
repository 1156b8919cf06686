/// <summary>
/// A language paired with its country code.
/// </summary>
public class Language
{
	public string name;
	public string countryCode;

	public Language(string name, string countryCode)
	{
		this.name = name;
		this.countryCode = countryCode;
	}
}
