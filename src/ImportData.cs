using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Brings the progress of the old version, kept in PlayerPrefs, into the save.
/// </summary>
public static class ImportData
{
	public static bool IsOldDataAvailable()
	{
		return !string.IsNullOrEmpty(PlayerPrefs.GetString("Nick", string.Empty));
	}

	public static void LoadOldData(UnityAction callback)
	{
		SaveGame.SaveString(SaveKeyName.NICK, PlayerPrefs.GetString("Nick"));
		SaveGame.SaveString(SaveKeyName.COUNTRY_CODE, PlayerPrefs.GetString("kraj", string.Empty));
		SaveGame.SaveString(SaveKeyName.COMPANY, PlayerPrefs.GetString("Spolka", string.Empty));

		SaveGame.SaveUlong(SaveKeyName.MONEY, Convert.ToUInt64(Math.Max(0L, Convert.ToInt64(PlayerPrefs.GetString("Monety", "0")))));
		SaveGame.SaveUlong(SaveKeyName.EARNED_MONEY_CURRENT_PRESTIGE, Convert.ToUInt64(Math.Max(0L, Convert.ToInt64(PlayerPrefs.GetString("totalCoinsCurrentPrestige", "0")))));
		SaveGame.SaveLong(SaveKeyName.CRYSTALS, Math.Max(0, PlayerPrefs.GetInt("Waluta", 25)));

		// The old version also kept a history of fans; its last entry counts when it is higher.
		long fans = PlayerPrefs.GetInt("Fani", 0);
		string[] fansHistory = PlayerPrefs.GetString("WszyscyFani", string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (fansHistory.Length > 0)
		{
			fans = Math.Max(fans, Convert.ToInt64(fansHistory.Last()));
		}
		SaveGame.SaveLong(SaveKeyName.FANS, fans);

		int prestige = PlayerPrefs.GetInt("PrestigeLevel", 0);
		SaveGame.SaveInt(SaveKeyName.PRESTIGE, prestige);

		// One rise of car prices per prestige level, as the old version applied them.
		float percentOfIncreasePriceOfCars = PlayerPrefs.GetString("wzrostWartosciPojazdow", string.Empty)
			.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
			.Take(prestige)
			.Sum(percent => float.Parse(percent.Replace(',', '.'), CultureInfo.InvariantCulture));
		SaveGame.SaveFloat(SaveKeyName.PERCENT_OF_INCREASE_PRICE_OF_CARS, percentOfIncreasePriceOfCars);

		callback();
	}
}
