// Stand-in for I2 Localization: no translation tables ship, so a term translates to itself (the terms are
// the game's own texts); the current language is kept so the settings can change it.
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc
{
	public static class LocalizationManager
	{
		static string language = "Polish";
		public static event System.Action OnLocalizeEvent;
		public static string CurrentLanguage { get { return language; } set { language = value; OnLocalizeEvent?.Invoke(); } }
		public static string GetTextTranslation(string term) { return term; }
		public static string GetTermTranslation(string term) { return term; }
		public static string GetTermTranslation(string term, bool fixForRTL, int maxLineLengthForRTL, bool ignoreRTLnumbers) { return term; }
		public static string GetTerm(string term) { return term; }
	}

	public class Localize : MonoBehaviour
	{
		public string Term { get; set; }
	}
}
