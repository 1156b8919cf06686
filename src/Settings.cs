/*
 * Reads and changes the sound, music and language choices held in the player's settingsData, and
 * saves through Player after each change. The language resolves to the saved choice, then the
 * device language, then English. It is handed to I2 localization by its enum name on Start and on
 * every change.
 */
using System.Collections.Generic;
using I2.Loc;
using UnityEngine;

/// <summary>
/// The player's choices of sound, music and language, kept in the player's save.
/// </summary>
public class Settings : Singleton<Settings>
{
	/// <summary>
	/// The keys are the languages the game offers; selectedLanguage accepts only these.
	/// </summary>
	public readonly Dictionary<SystemLanguage, Language> languages = new Dictionary<SystemLanguage, Language>
	{
		{ SystemLanguage.Polish, new Language("Polski", "PL") },
		{ SystemLanguage.English, new Language("English", "GB") }
	};

	public SettingsData data
	{
		get { return Singleton<Player>.Instance.settingsData; }
	}

	/// <summary>
	/// Until the player picks one, the device language if the game has it, otherwise English.
	/// </summary>
	public SystemLanguage selectedLanguage
	{
		get
		{
			if (languages.ContainsKey(data.language))
			{
				return data.language;
			}
			// A device set to German, for example, falls back to English.
			return languages.ContainsKey(Application.systemLanguage) ? Application.systemLanguage : SystemLanguage.English;
		}
	}

	private void Start()
	{
		// SystemLanguage.ToString gives the enum name, such as Polish, which I2 must know as a
		// language name.
		LocalizationManager.CurrentLanguage = selectedLanguage.ToString();
	}

	public void ToggleSound()
	{
		data.isSoundOn = !data.isSoundOn;
		if (!data.isSoundOn)
		{
			Singleton<Sounds>.Instance.StopSounds();
			// Analytics are sent only when the sound is turned off.
			AnalyticsEvents.EventsManagerMethods.OnSoundsWereTurnedOff();
		}
		Singleton<Player>.Instance.SaveSettings(data);
	}

	public void ToggleMusic()
	{
		data.isMusicOn = !data.isMusicOn;
		if (data.isMusicOn)
		{
			Singleton<Sounds>.Instance.PlayMusic();
		}
		else
		{
			Singleton<Sounds>.Instance.StopMusic();
			AnalyticsEvents.EventsManagerMethods.OnMusicWasTurnedOff();
		}
		Singleton<Player>.Instance.SaveSettings(data);
	}

	public void SetSelectedLanguage(SystemLanguage language)
	{
		data.language = language;
		Singleton<Player>.Instance.SaveSettings(data);
		// The choice is saved before the language is switched.
		LocalizationManager.CurrentLanguage = language.ToString();
	}
}
