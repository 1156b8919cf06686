/*
 * Runs an in-game vote to replace a company's president who has stopped logging in.
 * PrezesNieLogowalSiePrzezTydzienWWW reads the president's last login from the server. If it is
 * too old and the local player has not voted, the voting panel opens; if the player has voted, the
 * code checks whether the vote has run long enough to be settled. If the login is recent, it looks
 * for finished results to show. Update watches the dropdown to enable the vote button. PlayerPrefs
 * keys record shown results and the player's own vote time, and the BBB toggle shortens every time
 * limit to one minute.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;



public partial class PrzejmowanieSpolki : MonoBehaviour
{
    public static PrzejmowanieSpolki A;
    public GameObject B;
    public GameObject AB;
    public Text BB;
    public Text AAB;
    public Text BAB;
    public Dropdown ABB;
    public Toggle BBB;
    public Text AAAB;
    /// <summary>
    /// Dropdown state machine: set to Brak when the panel opens, Rozwiniety once the dropdown has
    /// an extra child object (the open list), and Zwiniety once it falls back to three children
    /// while the caption still shows the placeholder, meaning a choice was made.
    /// </summary>
    DropdownRozwinicie BAAB;
    public Text ABAB;
    public Button BBAB;
	private void Update() {
		if (BAAB == DropdownRozwinicie.Brak && ABB.gameObject.transform.childCount == 4 && ABAB.text == Tlumaczenia.instancja.Tlumaczenie("Wybierz gracza...", null)) {
			BAAB = DropdownRozwinicie.Rozwiniety;
		}
		if (BAAB == DropdownRozwinicie.Rozwiniety && ABB.gameObject.transform.childCount == 3 && ABAB.text == Tlumaczenia.instancja.Tlumaczenie("Wybierz gracza...", null)) {
			BAAB = DropdownRozwinicie.Zwiniety;
		}
		// Once Zwiniety, this runs every frame: it copies the chosen option into the caption and
		// keeps the vote button enabled. The placeholder no longer matches, so the two checks
		// above stop firing.
		if (BAAB == DropdownRozwinicie.Zwiniety) {
			ABAB.text = ABB.options[ABB.value].text;
			WybranoGracza();
		}
	}

	public void PrezesNieLogowalSiePrzezTydzien() {
		StartCoroutine(PrezesNieLogowalSiePrzezTydzienWWW());
	}

	public void ZamknijGlosowanie() {
		B.SetActive(false);
		// Records that the panel was shown and saves immediately.
		PlayerPrefs.SetString("Wyświetlono głosowanie", "tak");
		PlayerPrefsManager.Save();
	}

	public void ZamknijWynikiGlosowania() {
		AB.SetActive(false);
	}

	public void WyswietlWynikiGlosowania(List<string> A, string B) {
		BB.text = string.Empty;
		AAB.text = string.Empty;
		BAB.text = string.Empty;
		// If A has fewer than three entries, the exception is swallowed. Fields filled before the
		// missing index keep their text, and the rest stay empty.
		try {
			BB.text = A[0];
			AAB.text = A[1];
			BAB.text = A[2];
		}
		catch { }
		// The key includes the vote date B, so each vote's results are marked once.
		// WynikiGlosowaniaDoWyswietlenia and CzyMinelaDobaOdPierwszegoGlosu test the same key.
		PlayerPrefs.SetString("Wyniki głosowania " + B, "tak");
		PlayerPrefsManager.Save();
		AB.SetActive(true);
	}

	public void ZapiszOddanyGlos() {
		StartCoroutine(ZapiszOddanyGlosWWW());
	}

	public void WyswietlGlosowanie() {
		BAAB = DropdownRozwinicie.Brak;
		// The button stays disabled until Update sees a player chosen.
		BBAB.interactable = false;
		StartCoroutine(WyswietlGlosowanieWWW());
	}

	public void ZapiszGraczaJakoPrezesa() {
		StartCoroutine(ZapiszGraczaJakoPrezesaWWW());
	}

	public void WybranoGracza() {
		BBAB.interactable = true;
	}

	private void Start() {
		BBB.isOn = false;
		// Sets the static instance used by other code.
		A = this;
	}

	IEnumerator ZapiszGraczaJakoPrezesaWWW() {
		// Sends the local player's stats to the server with the rank "Prezes". The response is not
		// read; PobierzRange(false) then runs after the request finishes.
		string text = Gra.abs.BBBAB + "ZapiszGracza.php?Nick=" + WWW.EscapeURL(Gra.abs.abt, System.Text.Encoding.UTF8) + "&nazwaSpolki=" + WWW.EscapeURL(Gra.abs.AAB, System.Text.Encoding.UTF8) + "&ranga=" + WWW.EscapeURL("Prezes", System.Text.Encoding.UTF8) + "&pieniadze=" + WWW.EscapeURL(Gra.abs.A.ToString(), System.Text.Encoding.UTF8) + "&zdobytePieniadze=" + WWW.EscapeURL(Gra.abs.BBB.ToString(), System.Text.Encoding.UTF8) + "&fani=" + WWW.EscapeURL(Gra.abs.AABB.ToString(), System.Text.Encoding.UTF8) + "&prestiz=" + WWW.EscapeURL(Gra.abs.ABAB.ToString(), System.Text.Encoding.UTF8) + "&krysztaly=" + WWW.EscapeURL(Gra.abs.B.ToString(), System.Text.Encoding.UTF8);
		WWW www = new WWW(text);
		yield return (object)www;
		Gra.abs.PobierzRange(false);
	}

	public IEnumerator PrezesNieLogowalSiePrzezTydzienWWW() {
		// A player with no company name does nothing.
		if (Gra.abs.AAB != string.Empty) {
			string text = Gra.abs.BBBAB + "OstatnieLogowaniePrezesa.php?spolka=" + WWW.EscapeURL(Gra.abs.AAB, System.Text.Encoding.UTF8);
			WWW iteratorVariable1 = new WWW(text);
			yield return (object)iteratorVariable1;
			if (iteratorVariable1.text != string.Empty) {
				System.DateTime ostatnieLogowanie = Gra.abs.ZamienStringNaDate(iteratorVariable1.text);
				bool flag = false;
				// Normal mode needs more than 7 days since login. For example, a login 8 days ago
				// gives 8 > 7, which starts the vote. With the toggle on, more than one minute is
				// enough.
				if (!BBB.isOn)
				{
					flag = (System.DateTime.UtcNow - ostatnieLogowanie).TotalDays > 7.0;
				}
				else
				{
					flag = (System.DateTime.UtcNow - ostatnieLogowanie).TotalMinutes > 1.0;
				}
				if (flag)
				{
					string text2 = Gra.abs.BBBAB + "PobierzGlosy.php?spolka=" + WWW.EscapeURL(Gra.abs.AAB, System.Text.Encoding.UTF8);
					WWW iteratorVariable3 = new WWW(text2);
					yield return (object)iteratorVariable3;
					string text3 = iteratorVariable3.text.Replace("<br/>", "\n");
					// Votes arrive as lines in groups of three. The third line of each group is
					// compared with the local nick, and a match means this player has already
					// voted.
					List<string> iteratorVariable4 = text3.Split(new char[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries).ToList();
					bool iteratorVariable5 = true;
					for (int y = 0; y < iteratorVariable4.Count; y += 3)
					{
						if (iteratorVariable4[y + 2] == Gra.abs.abt)
						{
							iteratorVariable5 = false;
						}
					}
					if (iteratorVariable5)
					{
						WyswietlGlosowanie();
					}
					else
					{
						// The player has voted, so the next step is to check whether the vote can
						// be settled.
						StartCoroutine(CzyMinelaDobaOdPierwszegoGlosu());
					}
				}
				else
				{
					// The president is active, so only pending results are checked.
					StartCoroutine(WynikiGlosowaniaDoWyswietlenia());
				}
			}
		}
	}

    IEnumerator WyswietlGlosowanieWWW() {
        ABAB.text = Tlumaczenia.instancja.Tlumaczenie("Wybierz gracza...", null);
        string text = Gra.abs.BBBAB + "ListaCzlonkowSpolki.php?spolka=" + WWW.EscapeURL(Gra.abs.AAB, System.Text.Encoding.UTF8);
        WWW www = new WWW(text);
        yield return (object)www;
        // An empty response is treated as no internet, and the panel is not shown.
        if (www.text == string.Empty) {
            BrakInternetu.AB.NieMaInternetu();
            yield break;
        }
        string text2 = www.text.Replace("<br/>", "\n");
        // The first character and the last split piece are dropped before parsing. Members come in
        // groups of four lines: name, then rank, then two lines unused here.
        text2 = text2.Remove(0, 1);
        List<string> list = text2.Split('\n').ToList();
        System.Collections.Generic.Dictionary<string, Ranga> dictionary = new System.Collections.Generic.Dictionary<string, Ranga>();
        ABB.options.Clear();
        bool flag = false;
        string text3 = string.Empty;
        list.RemoveAt(list.Count - 1);
        for (int i = 0; i < list.Count; i += 4)
        {
            list[i] = list[i];
            string a = list[i + 1];
            if (a == "Zwykla")
            {
                // Dictionary.Add throws if the same name appears twice.
                dictionary.Add(list[i], Ranga.Zwykla);
            }
            else if (a == "ZastepcaPrezesa")
            {
                if (!flag)
                {
                    flag = true;
                }
                dictionary.Add(list[i], Ranga.ZastepcaPrezesa);
            }
            else if (a == "Prezes")
            {
                // The president's name is kept only for the message and is never a candidate.
                text3 = list[i];
            }
        }
        AAAB.text = Tlumaczenia.instancja.Tlumaczenie("Prezes /1/ był nieobecny przez 7 dni. \n W celu ratowania spółki prosimy o wybór jego następcy:", new System.Collections.Generic.List<string>(){text3});
        List<string> list2 = dictionary.Keys.ToList();
        list2.Sort();
        List<string> list3 = list2;
        // If any deputy exists, only deputies are offered; otherwise every ordinary member is
        // offered, sorted by name. For example, Ala (Zwykla) and Ola (ZastepcaPrezesa) produce the
        // single option Ola.
        if (flag)
        {
            for (int j = 0; j < list3.Count; j++)
            {
                string text4 = list3[j];
                if (dictionary[text4] == Ranga.ZastepcaPrezesa)
                {
                    ABB.options.Add(new Dropdown.OptionData(text4));
                }
            }
        }
        else
        {
            for (int k = 0; k < list3.Count; k++)
            {
                string text5 = list3[k];
                ABB.options.Add(new Dropdown.OptionData(text5));
            }
        }
        B.SetActive(true);
    }

	public IEnumerator CzyMinelaDobaOdPierwszegoGlosu() {
		string text = Gra.abs.BBBAB + "PobierzGlosy.php?spolka=" + WWW.EscapeURL(Gra.abs.AAB, System.Text.Encoding.UTF8);
		WWW www = new WWW(text);
		yield return (object)www;
		string text2 = www.text.Replace("<br/>", "\n");
		bool flag = false;
		List<string> list = text2.Split(new char[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries).ToList();
		// The second line is read as the date of the first vote, so at least two lines are needed.
		if (list.Count >= 2)
		{
			System.DateTime pierwszyGlos = Gra.abs.ZamienStringNaDate(list[1]);
			if (!BBB.isOn)
			{
				// The vote is settled after one day, or after one minute with the toggle on.
				flag = (System.DateTime.UtcNow - pierwszyGlos).TotalDays > 1.0;
			}
			else
			{
				flag = (System.DateTime.UtcNow - pierwszyGlos).TotalMinutes > 1.0;
			}
		}
		// If fewer than two lines arrived, flag is false, and && stops before list[1] is read.
		if (flag && PlayerPrefs.GetString("Wyniki głosowania " + list[1]) != "tak")
		{
			StartCoroutine(RozstrzygnijGlosowanie(list, list[1]));
		}
	}

	public IEnumerator WynikiGlosowaniaDoWyswietlenia() {
		string text = Gra.abs.BBBAB + "PobierzWynikiGlosowania.php?spolka=" + WWW.EscapeURL(Gra.abs.AAB, System.Text.Encoding.UTF8);
		WWW www = new WWW(text);
		yield return (object)www;
		string text2 = www.text.Replace("<br/>", "\n");
		List<string> list = text2.Split('\n').ToList();
		// The first three lines fill the result fields, and the fourth (list[3]) is the vote date.
		if (list.Count > 1)
		{
			string dataGlosowania = list[3];
			// A past default date is used when the player has never voted, so the 7-day check
			// below normally fails.
			System.DateTime ostatniGlos = new System.DateTime(2000, 1, 2);
			if (PlayerPrefs.HasKey("Ostatni mój głos"))
			{
				ostatniGlos = Gra.abs.ZamienStringNaDate(PlayerPrefs.GetString("Ostatni mój głos"));
			}
			if (PlayerPrefs.GetString("Wyniki głosowania " + dataGlosowania) != "tak")
			{
				// Results show only if the vote date is within 7 whole days of this player's own
				// last vote. For example, a vote dated 3 days after the player's vote gives |3| <
				// 7, so the results are shown.
				if (Mathf.Abs((Gra.abs.ZamienStringNaDate(dataGlosowania) - ostatniGlos).Days) < 7)
				{
					WyswietlWynikiGlosowania(list, dataGlosowania);
				}
			}
		}
	}

    IEnumerator ZapiszOddanyGlosWWW() {
        System.DateTime now = System.DateTime.UtcNow;
        // Sends the selected option as the vote, stamped with the current UTC time and the local
        // nick as voter.
        string text = Gra.abs.BBBAB + "ZapiszGlos.php?spolka=" + WWW.EscapeURL(Gra.abs.AAB, System.Text.Encoding.UTF8) + "&data=" + WWW.EscapeURL(Gra.abs.ZamienDateNaString(now), System.Text.Encoding.UTF8) + "&glos=" + WWW.EscapeURL(ABB.options[ABB.value].text, System.Text.Encoding.UTF8) + "&glosujacy=" + WWW.EscapeURL(Gra.abs.abt, System.Text.Encoding.UTF8);
        WWW www = new WWW(text);
        yield return (object)www;
        B.SetActive(false);
        // Stores this player's vote time, which WynikiGlosowaniaDoWyswietlenia later compares
        // against the vote date.
        PlayerPrefs.SetString("Ostatni mój głos", Gra.abs.ZamienDateNaString(System.DateTime.UtcNow));
        PlayerPrefsManager.Save();
    }
}
