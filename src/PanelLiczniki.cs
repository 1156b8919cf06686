/*
 * Runs an in-game clock that advances every frame by real time scaled by two factors, and derives
 * a shift index (0, 1 or 2) from its hour. When the index changes between frames, workers are
 * reassigned and, after the first second of the level, a hint is shown and the shift images
 * crossfade. The clock also counts elapsed in-game days toward an achievement and can jump forward
 * while raising events. Fan and currency changes are stored, shown and pulsed.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class PanelLiczniki : MonoBehaviour
{
	public Text A;

	public Text B;

	public Image AB;

	public Image BB;

	public Text AAB;

	public static PanelLiczniki BAB;

	public Sprite ABB;

	public Sprite BBB;

	public Sprite AAAB;

	public Button BAAB;

	/// <summary>
	/// In-game clock: loaded from GameDataStore in Start, advanced in Update and by the jump
	/// methods.
	/// </summary>
	public DateTime ABAB;

	/// <summary>
	/// Multiplied with AABB and deltaTime in Update: with 4 and 1, each real second adds 4 game
	/// seconds.
	/// </summary>
	public float BBAB;

	public float AABB;

	/// <summary>
	/// Shift index from the previous frame, compared with ABBB to detect a shift change.
	/// </summary>
	public int BABB;

	public int ABBB;

	public Text BBBB;

	public DateTime AAAAB;

	[HideInInspector]
	public bool BAAAB;

	[HideInInspector]
	public bool ABAAB;

	[HideInInspector]
	public bool BBAAB;

	public RectTransform AABAB;

	/// <summary>
	/// Scale grows by 0.025 per frame until x exceeds 1.4, then shrinks until below 1; each
	/// crossing uses up one of A, so A = 2 gives one grow and one shrink.
	/// </summary>
	public IEnumerator RozpocznijPulsowanieText(int A, RectTransform B, bool AB)
	{
		if (AB)
		{
			yield break;
		}
		AB = true;
		int pozostalo = A;
		bool zmniejszanie = false;
		while (pozostalo > 0)
		{
			if (!zmniejszanie)
			{
				B.localScale += new Vector3(0.025f, 0.025f, 0f);
			}
			else
			{
				B.localScale -= new Vector3(0.025f, 0.025f, 0f);
			}
			yield return null;
			if (B.localScale.x > 1.4f)
			{
				pozostalo--;
				zmniejszanie = true;
			}
			else if (B.localScale.x < 1f)
			{
				pozostalo--;
				zmniejszanie = false;
			}
		}
		AB = false;
	}

	/// <summary>
	/// Image BB takes the old shift's sprite and fades out while AB fades in, in 0.01 steps, about
	/// 100 frames.
	/// </summary>
	private IEnumerator ZmianaPoryDnia(int A, int B)
	{
		AB.color = new Color(1f, 1f, 1f, 0f);
		BB.color = new Color(1f, 1f, 1f, 1f);
		if (A == 0)
		{
			BB.sprite = ABB;
		}
		else if (A == 1)
		{
			BB.sprite = BBB;
		}
		else
		{
			BB.sprite = AAAB;
		}
		for (float przejscie = 0f; przejscie < 1f; przejscie += 0.01f)
		{
			BB.color = new Color(1f, 1f, 1f, 1f - przejscie);
			AB.color = new Color(1f, 1f, 1f, przejscie);
			yield return null;
		}
	}

	private void Start()
	{
		BAB = this;
		Zmiana();
		if ((UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsEditor) || (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android))
		{
			UnityEngine.Advertisements.Advertisement.Initialize("YOUR_ANDROID_GAME_ID");
		}
		else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer)
		{
			UnityEngine.Advertisements.Advertisement.Initialize("YOUR_IOS_GAME_ID");
		}
		BBAB = 4f;
		if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
		{
			BBAB = 4f;
		}
		AABB = 1f;
		// Zmiana already ran against the default clock, so the first Update compares the stored
		// index with the loaded hour.
		ABAB = GameDataStore.instance.gameTime;
	}

	private void Update()
	{
		ABAB = ABAB.AddSeconds((double)(UnityEngine.Time.deltaTime * BBAB * AABB));
		Zmiana();
		AAB.text = ABAB.ToShortTimeString() + "\n" + ABAB.ToShortDateString();
		// Right after load the index can differ only because of loading; the one-second guard
		// skips the hint and fade then, but workers are still reassigned.
		if (BABB != ABBB)
		{
			if (UnityEngine.Time.timeSinceLevelLoad > 1f)
			{
				Samouczek.Instance.WlaczSamouczek("Pamiętaj, że podczas zmian na których nie ma przypisanych pracowników linia produkcyjna nie będzie pracowała automatycznie.", 10);
			}
			DzialPersonalny.BBAB.ZmienPracownikowNaStanowiskach();
			if (UnityEngine.Time.timeSinceLevelLoad > 1f)
			{
				StartCoroutine(ZmianaPoryDnia(BABB, ABBB));
			}
		}
		BABB = ABBB;
		if (!PlayerPrefs.HasKey("czasWGrzeLiczonyDlaOsiagniecia"))
		{
			PlayerPrefs.SetString("czasWGrzeLiczonyDlaOsiagniecia", Gra.abs.ZamienDateNaString(ABAB));
			PlayerPrefsManager.Save();
		}
		else
		{
			AAAAB = Gra.abs.ZamienStringNaDate(PlayerPrefs.GetString("czasWGrzeLiczonyDlaOsiagniecia"));
			// Example: anchor at 08:00 on day 1 and clock at 08:00 on day 2 gives TotalDays 1, so
			// the anchor moves forward and one day is counted.
			if ((ABAB - AAAAB).TotalDays >= 1d)
			{
				PlayerPrefs.SetString("czasWGrzeLiczonyDlaOsiagniecia", Gra.abs.ZamienDateNaString(ABAB));
				PlayerPrefsManager.Save();
				Osiagniecia.instancja.DodajIlosc("Graj x dni (czasu w grze)", 1L);
			}
		}
	}

	public void Zmiana()
	{
		// Hours 22 to 5 give 2, 6 to 13 give 0, 14 to 21 give 1.
		if (ABAB.Hour >= 22 || ABAB.Hour < 6)
		{
			AB.sprite = AAAB;
			ABBB = 2;
		}
		else if (ABAB.Hour >= 6 && ABAB.Hour < 14)
		{
			AB.sprite = ABB;
			ABBB = 0;
		}
		else
		{
			AB.sprite = BBB;
			ABBB = 1;
		}
	}

	public void DodajFanow(int A = 0)
	{
		Osiagniecia.instancja.DodajIlosc("Zbierz x fanów", A);
		Gra.abs.AABB += A;
		BBBB.text = Gra.abs.AABB.ToString();
		PlayerPrefs.SetInt("Fani", Gra.abs.AABB);
		PlayerPrefs.SetString("WszyscyFani", PlayerPrefs.GetString("WszyscyFani") + " " + Gra.abs.AABB.ToString());
		PlayerPrefsManager.Save();
		StartCoroutine(Gra.abs.ZapiszGraczaNaSerwerze());
		StartCoroutine(Spolka.instancja.ZapiszIloscFanowGracza(A));
		// A missing date, or one not later than Wojna.Instancja.OstatniPoniedzialek(), is replaced
		// with the current UTC time and counts one war.
		if (!PlayerPrefs.HasKey("Data udziału w wojnie") || Gra.abs.ZamienStringNaDate(PlayerPrefs.GetString("Data udziału w wojnie")) <= Wojna.Instancja.OstatniPoniedzialek())
		{
			PlayerPrefs.SetString("Data udziału w wojnie", Gra.abs.ZamienDateNaString(DateTime.UtcNow));
			PlayerPrefsManager.Save();
			Osiagniecia.instancja.DodajIlosc("Weź udział w x wojnach", 1L);
		}
		StartCoroutine(RozpocznijPulsowanieText(2, BBBB.GetComponent<RectTransform>(), BAB.BBAAB));
	}

	public void DodajGodziny()
	{
		// ABBB is updated by Zmiana on the next Update, which then detects the shift change.
		ABAB = ABAB.AddHours(6.0);
		EventManager.TriggerEvent("GameTime:changed");
	}

	public void DodajGodzinyPrzycisk()
	{
		DodajGodziny();
	}

	public void GameTimeJumpForward(float A)
	{
		int num = Mathf.RoundToInt(A);
		ABAB = ABAB.AddSeconds((double)num);
		EventManager.TriggerEvent("GameTime:jumpForward", num);
		// The fixed event gets the jump in real seconds: 3600 game seconds at factor 4 gives 900.
		EventManager.TriggerEvent("GameTime:fixedJumpForward", Mathf.RoundToInt((float)num / BBAB));
	}

	public void GameTimeJumpForward(TimeSpan A)
	{
		GameTimeJumpForward((float)A.TotalSeconds);
	}

	public void UpdateCoinsAmount()
	{
		long a = Gra.abs.A;
		string b = Gra.abs.Cena((float)a);
		A.text = b;
	}

	public void UpdateCrystals()
	{
		WyswietlIloscWaluty();
	}

	public void WyswietlIloscWaluty()
	{
		// num is old length minus new; 99 to 100 gives -1, moving AABAB right by 13 units.
		int num = B.text.Length - Gra.abs.B.ToString().Length;
		B.text = Gra.abs.B.ToString();
		if (B.text.Length <= 5)
		{
			RectTransform aAB = AABAB;
			aAB.localPosition += new Vector3((float)num * -13f, 0f, 0f);
		}
	}

	private void AdCallbackhandler(ShowResult A)
	{
		// Every ShowResult value grants the same six hours.
		DodajGodziny();
	}
}
