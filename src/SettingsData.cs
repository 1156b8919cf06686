using UnityEngine;

public class SettingsData
{
	public bool isSoundOn = true;
	public bool isMusicOn = true;
	/// <summary>
	/// Unknown until the player picks a language.
	/// </summary>
	public SystemLanguage language = SystemLanguage.Unknown;
}
