/*
 * A Unity component for the staff panel that builds job candidates, lists them, saves them to
 * PlayerPrefs and assigns hired ones to stations. DodajNowychPracownikow fills BBBB with
 * candidates and saves each one as its own record, along with a list of record numbers.
 * ZnajdzPracownikow and WyswietlPracownikow then pick four of those candidates to show. Zatrudnij
 * links a hired candidate to the matching Stanowisko, and the panel open and close methods re-show
 * the stations.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public partial class DzialPersonalny : MonoBehaviour
{
	public int A;
	public Button B;
	public Button AB;
	public Button BB;
	public CanvasGroup AAB;
	public CanvasGroup BAB;
	public CanvasGroup ABB;
	public CanvasGroup BBB;
	public CanvasGroup AAAB;
	public GameObject BAAB;
	public Text ABAB;
	public static DzialPersonalny BBAB;
	public Text AABB;
	private string BABB;
	public List<Pracownik> ABBB;
	public List<PracownikDane> BBBB;
	public List<Zatrudniony> AAAAB;
	public DateTime BAAAB;
	public int BABAB;
	public Button ABBAB;
	public Button BBBAB;
	public int AAABB;
	public int BAABB;
	public List<Stanowisko> ABABB;
	public Button BBABB;
	public GameObject AABBB;
	public GameObject BABBB;
	public int ABBBB;
	public PracownikDane[] BBBBB;
	public List<Stand> AAAAAB;
	public GameObject BAAAAB;
	public Sprite ABAAAB;
	public Sprite BBAAAB;
	public Sprite AABAAB;
	private bool BABAAB;
	public RectTransform[] ABBAAB;
	[HideInInspector]
	public Image AAABAB;
	public List<Image> BAABAB;

	/// <summary>
	/// Returns, in BBBB order, every candidate whose cecha equals stanowisko and whose potencjal
	/// equals zmiana; if nothing matches, the list is empty.
	/// </summary>
	private List<PracownikDane> ZnajdzPracownikow(string stanowisko, int zmiana)
	{
		List<PracownikDane> list = new List<PracownikDane>();
		foreach (PracownikDane current in this.BBBB)
		{
			if (current.cecha == stanowisko && current.potencjal == zmiana)
			{
				list.Add(current);
			}
		}
		return list;
	}

	public void WlaczDzialPersonalny()
	{
		Samouczek.Instance.WylaczSamouczek(7, false);
		// Shows both panels and lets them take clicks before their children are reloaded and the
		// stations are redrawn.
		this.BBB.alpha = 1f;
		this.BBB.blocksRaycasts = true;
		this.AAAB.alpha = 1f;
		this.AAAB.blocksRaycasts = true;
		Gra.abs.WczytajKomponentDlaWszystkichChild(this.BBB.gameObject);
		Gra.abs.WczytajKomponentDlaWszystkichChild(this.AAAB.gameObject);
		this.DodajZatrudnionychPracownikow(false);
		foreach (Stanowisko current in this.ABABB)
		{
			current.WyswietlStanowisko();
		}
		ZmianyUstawienKamery.A.AktywnaKamera = false;
		// Players who have already passed tutorial step 7 get the same shift explanation without
		// the first-hire sentence.
		if (PlayerPrefs.GetString("Samouczek 7") != "tak")
		{
			Samouczek.Instance.WlaczSamouczek("Pora na zatrudnienie pierwszego pracownika. Każdy dzień ma trzy zmiany - każda symbolizowana jest inną ikonką pory dnia. Zwróć uwagę na którą zmianę zatrudniasz pracownika, ponieważ będzie pracował tylko w wyznaczonej dla niego porze.", 8);
		}
		else
		{
			Samouczek.Instance.WlaczSamouczek("Każdy dzień ma trzy zmiany - każda symbolizowana jest inną ikonką pory dnia. Zwróć uwagę na którą zmianę zatrudniasz pracownika, ponieważ będzie pracował tylko w wyznaczonej dla niego porze.", 8);
		}
		// Animates child index 1 of BBB's parent, so it depends on the order of that hierarchy.
		base.StartCoroutine(AnimacjaOkien.B.Okno(this.BBB.gameObject.transform.parent.gameObject.transform.GetChild(1).GetComponent<RectTransform>(), false));
	}

	private void WyswietlPracownikow()
	{
		List<PracownikDane> list = this.ZnajdzPracownikow(this.BABB, this.A);
		// Fills exactly four slots, so this needs at least four matches and at least four entries
		// in ABBB, or the indexing throws.
		for (int i = 0; i < 4; i++)
		{
			this.ABBB[i].WyswietlInformacjePracownika(list[i]);
		}
	}

	private float UlepszenieSzansePracownikWybitny()
	{
		// Grows linearly with the upgrade level: level 0 gives -0.01, level 1 gives 0, and level 3
		// gives 0.02.
		return -0.01f + 0.01f * (float)SpolkaUlepszenia.A.PobierzPoziomUlepszenia("Lepsi kandydaci do pracy");
	}

	public void PrzyciskiZatrudnij()
	{
		foreach (Pracownik current in this.ABBB)
		{
			if (!current.aktywny)
			{
				current.przyciskZatrudnij.interactable = true;
				current.tekstPrzycisku.text = Tlumaczenia.instancja.Tlumaczenie("Zatrudnij", null);
			}
			else
			{
				// Active slots get their button only while ABBBB is at most Gra.abs.B; for
				// example, 500 against 400 disables it.
				this.BABBB.SetActive(true);
				this.AABBB.SetActive(false);
				if ((long)this.ABBBB <= Gra.abs.B)
				{
					current.przyciskZatrudnij.interactable = true;
				}
				else
				{
					current.przyciskZatrudnij.interactable = false;
				}
			}
		}
	}

	public void ZapiszNowegoPracownikaDoPlayerPrefs(PracownikDane A)
	{
		// Record numbers keep growing across calls because the counter is stored in PlayerPrefs
		// itself.
		int num = PlayerPrefs.GetInt("numerPracownika", 0) + 1;
		PlayerPrefs.SetInt("numerPracownika", num);
		// Fields are joined with single spaces, so spaces inside the two text fields become dots.
		// The field order is the record format and must match whatever reads it back. The final
		// token is "tak" or "nie" for zatrudniony.
		string text = A.imie.Replace(" ", ".") + " " + A.wiedza.ToString() + " " + A.sumaWiedzy.ToString() + " " + A.noTime.ToString() + " " + A.dokladnosc.ToString() + " " + A.efektywnosc.ToString() + " " + A.typ.ToString() + " " + A.cecha.Replace(" ", ".") + " " + A.potencjal.ToString() + " " + Gra.abs.ZamienDateNaString(A.dataRozpoczecia) + " " + Gra.abs.ZamienDateNaString(A.dataZakonczenia) + " " + A.premiaOdczyt.ToString() + " " + A.premiaWartosc.ToString() + " " + A.premiaSzybkosc.ToString() + " " + A.doswiadczenie.ToString(CultureInfo.InvariantCulture) + " ";
		if (A.zatrudniony)
		{
			text += "tak";
		}
		else
		{
			text += "nie";
		}
		PlayerPrefs.SetString("Pracownik " + num.ToString() + " danePracownika", text);
		PlayerPrefsManager.Save();
		// BABAB keeps the number just saved, and DodajNowychPracownikow reads it straight after
		// this call.
		this.BABAB = num;
	}

	public void Zatrudnij(PracownikDane A, string B, int AB)
	{
		foreach (Stanowisko current in this.ABABB)
		{
			// Only the first station with both a matching type and a matching id gets the worker,
			// because of the break.
			if (current.typStanowiska == B && current.id == AB)
			{
				base.StartCoroutine(this.PulsacjaG(current.ikonaPreferencji));
				current.standAktualny.AAAAB = A;
				// The production line starts animating only when the id equals
				// PanelLiczniki.BAB.ABBB.
				if (AB == PanelLiczniki.BAB.ABBB)
				{
					current.standAktualny.StartAnimationOfProductionLine();
				}
				break;
			}
		}
	}

	public void DodajNowychPracownikow()
	{
		// Clearing first means the old offers are replaced rather than added to.
		this.BBBB.Clear();
		foreach (string current in this.AABAB)
		{
			// Three shifts (0 to 2) times four candidates gives 12 per entry in AABAB, and only
			// the fourth of each group is built with NowyPracownik(true).
			for (int i = 0; i <= 2; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					PracownikDane pracownikDane = this.NowyPracownik(j == 3);
					pracownikDane.ZapiszStanowiskoIZmiane(current, i);
					this.BBBB.Add(pracownikDane);
				}
			}
		}
		string text = string.Empty;
		foreach (PracownikDane current2 in this.BBBB)
		{
			this.ZapiszNowegoPracownikaDoPlayerPrefs(current2);
			current2.indeks = this.BABAB;
			// Builds a list of record numbers separated by spaces, with a trailing space, such as
			// "7 8 9 ".
			text = text + this.BABAB.ToString() + " ";
		}
		PlayerPrefs.SetString("Pracownicy", text);
		// Records the UTC time of this batch of offers.
		PlayerPrefs.SetString("ostatnieNoweOfertyPracy", Gra.abs.ZamienDateNaString(DateTime.UtcNow));
	}

	public void ZamknijZatrudnianie()
	{
		// Hides BAAB and gives AAAB back its clicks, without the window animation used when
		// opening.
		this.BAAB.SetActive(false);
		this.AAAB.alpha = 1f;
		this.AAAB.blocksRaycasts = true;
		Gra.abs.WczytajKomponentDlaWszystkichChild(this.AAAB.gameObject);
		foreach (Stanowisko current in this.ABABB)
		{
			current.WyswietlStanowisko();
		}
	}
}
