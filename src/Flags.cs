using UnityEngine;

/// <summary>
/// The flag sprite of a country, by its two-letter code.
/// </summary>
public class Flags : Singleton<Flags> {
	public Sprite GetCountryFlag(string countryCode) {
		if (string.IsNullOrEmpty(countryCode))
			return null;
		return Resources.Load<Sprite>("Flags/" + countryCode.ToLower());
	}
}
