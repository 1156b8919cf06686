/*
 * Holds the player's coin and crystal balances with their lifetime, spent and prestige totals,
 * plus fan, prestige, development and profile data, all loaded from PlayerPrefs in Start.
 * AddCoins, Pay, SetCoins and AddCrystals each change a balance, refresh the counter panel, then
 * persist through saveCoinsAmount or saveCrystalsAmount, which also raise the matching update
 * events. Start assigns the static abs instance, which Pay uses to format its animation text. The
 * class also formats amounts with suffixes, converts and schedules dates, and toggles
 * WczytajKomponent across a subtree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public partial class Gra : MonoBehaviour
{
	public static Gra abs;

	public string abt;

	public string AB;

	public string BB;

	public string AAB;

	/// <summary>
	/// Current coin balance, persisted as the string "Monety" because PlayerPrefs integers cannot
	/// hold a long.
	/// </summary>
	public long BAB;

	public int ABB;

	public long BBB;

	public long AAAB;

	public long BAAB;

	public int ABAB;

	public int BBAB;

	public int AABB;

	public InputField BABB;

	public Ranga ABBB;

	public GameObject BBBB, AAAAB, BAAAB;

	private string ABAAB;

	public bool BBAAB;

	public string BBBAB;

	public Text AAABB;

	private bool BAABB;

	public string AABAB = "<sprite index=0>";

	public string BABAB = "<sprite index=1>";

	public string ABBAB = "<sprite index=2>";

	private Dictionary<string, string> ABABB;

	public Dropdown BBABB;

	public Button AABBB;

	public GameObject BABBB;

	public bool ABBBB;

	public DropdownRozwinicie BBBBB;

	public Text AAAAAB;

	private List<GameObject> BAAAAB;

	private void CzyNiePobranoNazwyKraju()
	{
	}

	public void AddCrystals(int A)
	{
		Osiagniecia.instancja.DodajIlosc("Zbierz x kryształów", A);
		ABB += A;
		PanelLiczniki.BAB.WyswietlIloscWaluty();
		StartCoroutine(PanelLiczniki.BAB.RozpocznijPulsowanieText(2, PanelLiczniki.BAB.B.GetComponent<RectTransform>(), PanelLiczniki.BAB.ABAAB));
		saveCrystalsAmount();
	}

	public void ZmienLiczbeKlikniec()
	{
		try
		{
			// Non-numeric or overflowing text throws here and the empty catch leaves the saved
			// value unchanged; values below 1 are ignored.
			int num = Convert.ToInt32(BABB.text);
			if (num >= 1)
			{
				PlayerPrefs.SetInt("liczbaKlikniec", num);
				PlayerPrefsManager.Save();
				foreach (Stand item in Singleton<ProductionController>.Instance.stands)
				{
					item.SetProductionTapsNeeded(num);
				}
			}
		}
		catch
		{
		}
	}

	public string Cena(float A)
	{
		if (A == 0f)
		{
			return "0";
		}
		// Convert.ToInt64 rounds rather than truncates, e.g. 1499.6f becomes 1500 and then formats
		// as "1.5K".
		long value = Convert.ToInt64(A);
		return Cena(value);
	}

	private void saveCrystalsAmount()
	{
		PlayerPrefs.SetInt("Waluta", ABB);
		PlayerPrefsManager.Save();
		EventManager.TriggerEvent("crystalsAmountUpdated", ABB);
	}

	private void saveCoinsAmount()
	{
		PlayerPrefs.SetString("Monety", BAB.ToString());
		PlayerPrefs.SetString("TotalCoins", BBB.ToString());
		PlayerPrefs.SetString("totalCoinsCurrentPrestige", AAAB.ToString());
		PlayerPrefs.SetString("TotalCoinsSpent", BAAB.ToString());
		PlayerPrefsManager.Save();
		// Raised twice, once with the balance and once without a payload, so listeners of either
		// signature are notified.
		EventManager.TriggerEvent<long>("coinsAmountUpdated", BAB);
		EventManager.TriggerEvent("coinsAmountUpdated");
	}

	/// <summary>
	/// Thresholds are tested largest first so each value takes the biggest suffix; "0.#" keeps at
	/// most one decimal, e.g. 2,340,000 gives 2.34 and then "2.3M". Anything under 1000, including
	/// negatives, prints as plain digits.
	/// </summary>
	private string Cena(long A)
	{
		if (A >= 1000000000000000L)
		{
			return ((double)A / 1000000000000000.0).ToString("0.#") + "ac";
		}
		if (A >= 1000000000000L)
		{
			return ((double)A / 1000000000000.0).ToString("0.#") + "ab";
		}
		if (A >= 1000000000)
		{
			return ((double)A / 1000000000.0).ToString("0.#") + "aa";
		}
		if (A >= 1000000)
		{
			return ((double)A / 1000000.0).ToString("0.#") + "M";
		}
		if (A >= 1000)
		{
			return ((double)A / 1000.0).ToString("0.#") + "K";
		}
		return A.ToString();
	}

	/// <summary>
	/// Moves A from the balance into the spent total and sets the BBAAB flag; when B is true the
	/// formatted amount is animated in world space.
	/// </summary>
	public void Pay(long A = 0L, bool B = true)
	{
		BBAAB = true;
		BAB -= A;
		BAAB += A;
		PanelLiczniki.BAB.UpdateCoinsAmount();
		saveCoinsAmount();
		if (B)
		{
			StartCoroutine(AnimacjaPlatnosci.Instance.WlaczAnimacjePlatnosciWorldSpace(abs.Cena(A), true));
		}
	}

	/// <summary>
	/// Widens the int to long and keeps Pay's default of playing the animation.
	/// </summary>
	public void PayUI(int A = 0)
	{
		Pay(A);
	}

	/// <summary>
	/// AB decides whether the coins also count toward the current-prestige total, and B adds a
	/// pulse on the coin counter. Every call also starts a server save.
	/// </summary>
	public void AddCoins(long A, bool B = false, bool AB = true)
	{
		Osiagniecia.instancja.DodajIlosc("Zbierz x pieniędzy", A);
		BAB += A;
		BBB += A;
		if (AB)
		{
			AAAB += A;
		}
		StartCoroutine(ZapiszGraczaNaSerwerze());
		PanelLiczniki.BAB.UpdateCoinsAmount();
		saveCoinsAmount();
		if (B)
		{
			StartCoroutine(PanelLiczniki.BAB.RozpocznijPulsowanieText(2, PanelLiczniki.BAB.A.GetComponent<RectTransform>(), PanelLiczniki.BAB.BAAAB));
		}
	}

	/// <summary>
	/// Replaces only the balance; the earned, spent and prestige totals are left as they were.
	/// </summary>
	public void SetCoins(int A)
	{
		BAB = A;
		PanelLiczniki.BAB.UpdateCoinsAmount();
		saveCoinsAmount();
	}

	/// <summary>
	/// With A true this takes the prestige path: the crystal reward is the required gold times the
	/// fraction, e.g. 100 × 0.25 = 25 crystals, and fans grow by eight times that, 200.
	/// </summary>
	public void InitializeNewGame(bool A = false)
	{
		double num = FactoryBuyer.Instance.Ulamek();
		BBB = PlayerPrefs.GetInt("TotalCoins");
		int num2 = Convert.ToInt32((double)FactoryBuyer.Instance.WymaganaIloscZlota(false) * num);
		int num3 = Mathf.RoundToInt((float)FactoryBuyer.Instance.IloscPoczatkowaZlota());
		if (A)
		{
			AABB = PlayerPrefs.GetInt("Fani", 0);
			PanelLiczniki.BAB.DodajFanow(Convert.ToInt32((double)FactoryBuyer.Instance.WymaganaIloscZlota(false) * num) * 8);
			ABAB++;
			// Re-reads the lifetime total from the string form that saveCoinsAmount writes.
			BBB = Convert.ToInt64(PlayerPrefs.GetString("TotalCoins", "0"));
			BAB = 0L;
			AAAB = 0L;
			AddCoins(num3, false, false);
			AddCrystals(num2);
			// Appends this reward to a space-separated history string.
			PlayerPrefs.SetString("wzrostWartosciPojazdow", PlayerPrefs.GetString("wzrostWartosciPojazdow", string.Empty) + " " + (FactoryBuyer.Instance.WymaganaIloscZlota(false) * num).ToString("0.00"));
			PlayerPrefs.SetString("pominSamouczek", "tak");
			PlayerPrefs.Save();
		}
		else
		{
			// A fresh game starts with 10000 coins, which count toward the prestige total.
			AddCoins(10000L, false, true);
		}
		PlayerPrefs.SetInt("RezygnacjaZeSprzedazy", 0);
		PlayerPrefs.Save();
	}

	private void Start()
	{
		if (Application.identifier != "com.lanverix.idlecarfactory")
		{
			Application.Quit();
		}
		Application.targetFrameRate = 30;
		abs = this;
		Obfuscate();

		BBB = Convert.ToInt64(PlayerPrefs.GetString("TotalCoins", "0"));
		BAAB = Convert.ToInt64(PlayerPrefs.GetString("TotalCoinsSpent", "0"));
		AAAB = Convert.ToInt64(PlayerPrefs.GetString("totalCoinsCurrentPrestige", "0"));
		BAB = Convert.ToInt64(PlayerPrefs.GetString("Monety", "0"));
		ABB = PlayerPrefs.GetInt("Waluta", 25);
		// A negative crystal count is clamped to zero, saved, and sent to the server.
		if (ABB < 0)
		{
			ABB = 0;
			PlayerPrefs.SetInt("Waluta", 0);
			PlayerPrefs.Save();
			StartCoroutine(ZapiszGraczaNaSerwerze());
		}
		Invoke("afterTimeout", 0.1f);
		// Re-saving the loaded values raises the update events, so listeners receive the starting
		// balances.
		saveCoinsAmount();
		saveCrystalsAmount();

		ABAB = PlayerPrefs.GetInt("PrestigeLevel", 0);
		BBAB = PlayerPrefs.GetInt("DevelopmentLevel", 0);
		AABB = PlayerPrefs.GetInt("Fani", 0);
		// The fan history is space-separated; only its last entry is compared, e.g. "10 40 25"
		// gives 25, which replaces the stored count only if it is larger.
		string[] source = PlayerPrefs.GetString("WszyscyFani").Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
		if (source.Length > 0)
		{
			int num = Convert.ToInt32(source.Last());
			if (num > AABB)
			{
				AABB = num;
				PlayerPrefs.SetInt("Fani", num);
				PlayerPrefs.Save();
			}
		}
		Invoke("IloscFanow", 0.1f);
		AAB = PlayerPrefs.GetString("Spolka", string.Empty);
		abt = PlayerPrefs.GetString("Nick", string.Empty);
		AB = PlayerPrefs.GetString("kraj", string.Empty);
		BB = PlayerPrefs.GetString("pelnaNazwaKraju", string.Empty);
		if (AB != string.Empty)
		{
			Wojna.Instancja.WyswietlFlage();
		}
		// Countries are fetched only when a nick exists and the country is unconfirmed, a
		// placeholder, or empty.
		if (PlayerPrefs.GetString("WybranoKraj") != "tak" || AB == "CountryCode" || AB == string.Empty)
		{
			if (abt != string.Empty)
			{
				ABBBB = true;
				StartCoroutine(PobierzKraje());
			}
		}
		// Defaults to 10 taps; the value is shown in the input field and applied to every stand.
		int @int = PlayerPrefs.GetInt("liczbaKlikniec", 10);
		BABB.text = @int.ToString();
		foreach (Stand item in Singleton<ProductionController>.Instance.stands)
		{
			item.SetProductionTapsNeeded(@int);
		}
		PobierzRange(false);
		// Company status is checked immediately and then every 60 seconds.
		InvokeRepeating("SprawdzStanSpolki", 0f, 60f);
		StartCoroutine(OdbierzPieniadze());
	}

	private void afterTimeout()
	{
		PanelLiczniki.BAB.UpdateCoinsAmount();
	}

	private void SprawdzStanSpolki()
	{
		if (AAB != string.Empty)
		{
			StartCoroutine(OpuszczenieSpolki());
			StartCoroutine(WyrzucenieZeSpolki());
			StartCoroutine(RozwiazanieSpolki());
			// Upgrade levels are fetched only while none are loaded.
			if (SpolkaUlepszenia.A.BAB.Count == 0)
			{
				StartCoroutine(SpolkaUlepszenia.A.PobierzPoziomyUlepszen());
			}
		}
	}

	private void ZapiszKraj()
	{
		StartCoroutine("PobierzIP");
	}

	private void IloscFanow()
	{
		try
		{
			PanelLiczniki.BAB.BBBB.text = abs.AABB.ToString();
		}
		catch
		{
			// Retries every 0.1 seconds until the panel text can be set.
			Invoke("IloscFanow", 0.1f);
		}
	}

	public long A => BAB;

	public void PobierzRange(bool A)
	{
		StartCoroutine(PobierzRangeGracza(A));
	}

	public void WczytajKomponentDlaWszystkichChild(GameObject A)
	{
		// The root must carry a CanvasGroup; only an alpha of exactly 1 enables the components,
		// and any other value disables them.
		CanvasGroup component = A.GetComponent<CanvasGroup>();
		// The list is rebuilt on every call, and DodajChild fills it depth-first after the root.
		BAAAAB = new List<GameObject>();
		BAAAAB.Add(A);
		DodajChild(A);
		{
			foreach (GameObject item in BAAAAB)
			{
				WczytajKomponent component2 = item.GetComponent<WczytajKomponent>();
				if (component2 != null)
				{
					if (component.alpha == 1f)
					{
						component2.OnEnable();
					}
					else
					{
						component2.OnDisable();
					}
				}
			}
			return;
		}
	}

	public DateTime ZamienStringNaDate(string A)
	{
		try
		{
			// Reverses ZamienDateNaString's ToBinary form; an unparsable string yields the current
			// UTC time.
			return DateTime.FromBinary(Convert.ToInt64(A));
		}
		catch
		{
			return DateTime.UtcNow;
		}
	}

	public string ZamienDateNaString(DateTime A)
	{
		return A.ToBinary().ToString();
	}

	public DateTime Najblizsza1WNocy()
	{
		// Builds today's 23:00 UTC and moves it one day ahead once passed, e.g. at 23:30 the
		// result is tomorrow's 23:00. At exactly 23:00 it returns the present time.
		DateTime result = new DateTime(DateTime.UtcNow.Year, DateTime.UtcNow.Month, DateTime.UtcNow.Day, 23, 0, 0);
		if (DateTime.UtcNow > result)
		{
			result = result.AddDays(1.0);
		}
		return result;
	}

	public DateTime NajblizszePoludnie()
	{
		// Same scheme as above with 12:00 UTC as the target.
		DateTime result = new DateTime(DateTime.UtcNow.Year, DateTime.UtcNow.Month, DateTime.UtcNow.Day, 12, 0, 0);
		if (DateTime.UtcNow > result)
		{
			result = result.AddDays(1.0);
		}
		return result;
	}

	private void DodajChild(GameObject A)
	{
		foreach (Transform item in A.transform)
		{
			BAAAAB.Add(item.gameObject);
			// Recursion happens only for children that have their own children, which keeps calls
			// to the branches.
			if (item.childCount > 0)
			{
				DodajChild(item.gameObject);
			}
		}
	}

	public void WybranoZDropdowna()
	{
		// The button becomes usable once a dropdown choice is made.
		AABBB.interactable = true;
	}
}
