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
		public static string CurrentLanguageCode { get { return language == "English" ? "en" : "pl"; } set { CurrentLanguage = value == "en" ? "English" : "Polish"; } }
		public static List<string> GetAllLanguages() { return new List<string> { "Polish", "English" }; }
		public static bool HasLanguage(string name) { return GetAllLanguages().Contains(name); }
		public static string GetTextTranslation(string term) { return term; }
		public static string GetTermTranslation(string term) { return term; }
		public static string GetTermTranslation(string term, bool fixForRTL, int maxLineLengthForRTL, bool ignoreRTLnumbers) { return term; }
		public static string GetTranslation(string term) { return term; }
		public static string GetTerm(string term) { return term; }
		public static bool TryGetTranslation(string term, out string translation) { translation = term; return true; }
	}

	public class Localize : MonoBehaviour
	{
		public string Term { get; set; }
		public void SetTerm(string primary) { Term = primary; }
		public void OnLocalize() { }
	}
}
