/*
 * Shows and buys one per-car upgrade whose kind is chosen by the string field B, with the level
 * kept in PlayerPrefs under the car's BBB value, a dash and B, defaulting to 1. WyswietlBonus
 * reads that level into the matching counter on the current car and fills the level and bonus
 * labels. PrzyciskWlaczony prices the next level and enables or disables the buy button. Ulepsz
 * raises the level, saves it, charges the price last computed by PrzyciskWlaczony and refreshes
 * every upgrade button in Ulepszenia.WPF.WPList.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Ulepszenie : MonoBehaviour
{
	private void Start()
	{
		this.A.text = Tlumaczenia.instancja.Tlumaczenie(this.BB, null);
		this.WyswietlBonus();
		// This is assigned after the first display and must be set before Ulepsz starts
		// PulsowanieTekst, which scales this rect.
		this.bonusRect = this.AAAB.gameObject.GetComponent<RectTransform>();
	}

	public void WyswietlBonus()
	{
		this.samochod = Ulepszenia.WPF.samochodGraczaForum;
		// Each branch copies the saved level into its own counter on the car, so the car's stats
		// match what is stored.
		if (this.B == "Wartość samochodu poziom")
		{
			this.samochod.BBABB = PlayerPrefs.GetInt(this.samochod.BBB + "-" + this.B, 1);
			// At level 6 the number is left off by removing "poziom" from the translated label.
			if (this.samochod.BBABB != 6)
			{
				this.AB.text = Tlumaczenia.instancja.Tlumaczenie(this.B, null) + " " + this.samochod.BBABB;
			}
			else
			{
				this.AB.text = Tlumaczenia.instancja.Tlumaczenie(this.B, null).Replace("poziom", string.Empty);
			}
			if (this.samochod.BBABB == 1)
			{
				this.AAAB.text = string.Empty;
			}
			else
			{
				// Each level past 1 adds 5%, so level 3 shows "+10%".
				this.AAAB.text = "+" + (this.samochod.BBABB - 1) * 5 + "%";
			}
		}
		else if (this.B == "Dopracowanie projektu poziom")
		{
			this.samochod.AABBB = PlayerPrefs.GetInt(this.samochod.BBB + "-" + this.B, 1);
			if (this.samochod.AABBB != 6)
			{
				this.AB.text = Tlumaczenia.instancja.Tlumaczenie(this.B, null) + " " + this.samochod.AABBB;
			}
			else
			{
				this.AB.text = Tlumaczenia.instancja.Tlumaczenie(this.B, null).Replace("poziom", string.Empty);
			}
			if (this.samochod.AABBB == 1)
			{
				this.AAAB.text = string.Empty;
			}
			else
			{
				this.AAAB.text = "+" + (this.samochod.AABBB - 1) * 5 + "%";
			}
		}
		else if (this.B == "Czas budowy samochodu poziom")
		{
			this.samochod.BABBB = PlayerPrefs.GetInt(this.samochod.BBB + "-" + this.B, 1);
			if (this.samochod.BABBB != 6)
			{
				this.AB.text = Tlumaczenia.instancja.Tlumaczenie(this.B, null) + " " + this.samochod.BABBB;
			}
			else
			{
				this.AB.text = Tlumaczenia.instancja.Tlumaczenie(this.B, null).Replace("poziom", string.Empty);
			}
			if (this.samochod.BABBB == 1)
			{
				this.AAAB.text = string.Empty;
			}
			else
			{
				// Build time is shown as a reduction, so level 3 shows "-10%".
				this.AAAB.text = "-" + (this.samochod.BABBB - 1) * 5 + "%";
			}
		}
	}

	private void WylaczUlepszenie()
	{
		base.gameObject.SetActive(false);
	}

	public void PrzyciskWlaczony()
	{
		this.samochod = Ulepszenia.WPF.samochodGraczaForum;
		// The price is stored in AAB, and Ulepsz charges exactly that stored value.
		this.AAB = this.ObliczCene();
		this.BAB.text = Gra.abs.Cena((float)this.AAB) + " " + Gra.abs.AABAB;
		if (Gra.abs.A >= this.AAB)
		{
			this.ABB.interactable = true;
		}
		else
		{
			this.ABB.interactable = false;
		}
		// A saved level above 5 shows "MAX" and keeps the button disabled, whatever the funds
		// check above set.
		if (PlayerPrefs.GetInt(this.samochod.BBB + "-" + this.B, 1) > 5)
		{
			this.ABB.interactable = false;
			this.BAB.text = "MAX";
		}
		else
		{
			this.ABB.gameObject.SetActive(true);
		}
	}

	private int ObliczCene()
	{
		int pozycja = 0;
		int kosztCzesci = 0;
		// pozycja ends as the car's 1-based place in Samochody.instancja.samochody. kosztCzesci
		// sums each amount in the car's BABB times the price of the raw material at the same
		// index.
		foreach (Samochod auto in Samochody.instancja.samochody)
		{
			pozycja++;
			if (auto.BBB == this.samochod.BBB)
			{
				int indeks = 0;
				foreach (int ilosc in auto.BABB)
				{
					kosztCzesci += ilosc * Singleton<Storehouse>.Instance.rawMaterials[indeks].GetPrice();
					indeks++;
				}
				break;
			}
		}
		if (this.B != "Czas budowy samochodu poziom")
		{
			// Worked example: with a parts cost of 100, position 2 and level 3, the price is
			// 100*2*3*5 = 3000.
			return kosztCzesci * pozycja * PlayerPrefs.GetInt(this.samochod.BBB + "-" + this.B, 1) * 5;
		}
		int poziom = PlayerPrefs.GetInt(this.samochod.BBB + "-" + this.B, 1);
		// The build-time price doubles for each level above 1. With a parts cost of 100, position
		// 2 and level 3: 100*2*10 = 2000, then doubled twice to 8000.
		int cena = kosztCzesci * pozycja * 10;
		for (; poziom > 1; poziom--)
		{
			cena *= 2;
		}
		return cena;
	}

	public void Ulepsz()
	{
		if (this.B == "Wartość samochodu poziom")
		{
			this.samochod.BBABB++;
			PlayerPrefs.SetInt(this.samochod.BBB + "-Wartość samochodu poziom", this.samochod.BBABB);
			this.AB.text = Tlumaczenia.instancja.Tlumaczenie(this.B, null) + " " + this.samochod.BBABB;
			this.samochod.ZmienStatystyki();
			this.AAAB.text = "+" + (this.samochod.BBABB - 1) * 5 + "%";
		}
		else if (this.B == "Dopracowanie projektu poziom")
		{
			this.samochod.AABBB++;
			PlayerPrefs.SetInt(this.samochod.BBB + "-Dopracowanie projektu poziom", this.samochod.AABBB);
			this.AB.text = Tlumaczenia.instancja.Tlumaczenie(this.B, null) + " " + this.samochod.AABBB;
			this.samochod.ZmienStatystyki();
			this.AAAB.text = "+" + (this.samochod.AABBB - 1) * 5 + "%";
		}
		else if (this.B == "Czas budowy samochodu poziom")
		{
			this.samochod.BABBB++;
			PlayerPrefs.SetInt(this.samochod.BBB + "-Czas budowy samochodu poziom", this.samochod.BABBB);
			this.AB.text = Tlumaczenia.instancja.Tlumaczenie(this.B, null) + " " + this.samochod.BABBB;
			this.samochod.ZmienStatystyki();
			// The upgrade object is turned off when this check on the upgraded car returns true.
			if (Ulepszenia.WPF.samochodGraczaForum.BudowaTrwaZaKrotko(this.samochod))
			{
				this.WylaczUlepszenie();
			}
			Samochody.instancja.wybranySamochod.PoUlamkuSekundy();
			this.AAAB.text = "-" + (this.samochod.BABBB - 1) * 5 + "%";
		}
		else
		{
			Debug.LogError("Unknown upgrade: " + this.B);
		}
		// Payment follows the branches and uses the price set by the last PrzyciskWlaczony call.
		Gra.abs.Pay(this.AAB, false);
		AnimacjaPlatnosci.Instance.WlaczAnimacje(Gra.abs.Cena((float)this.AAB), Color.red, true);
		// Every button is re-priced, because the player's funds changed after paying.
		foreach (Ulepszenie ulepszenie in Ulepszenia.WPF.WPList)
		{
			ulepszenie.PrzyciskWlaczony();
		}
		this.PrzyciskWlaczony();
		PlayerPrefs.Save();
		base.StartCoroutine(this.PulsowanieTekst());
		SoundManager.instance.PlayCarUpgradeBought();
	}

	private IEnumerator PulsowanieTekst()
	{
		if (!this.pulsowanie)
		{
			this.pulsowanie = true;
			// The rect grows from 1 to 1.5 in steps of 0.05, one step per frame, then shrinks back
			// down to 1.
			for (float skala = 1f; skala < 1.5f; skala += 0.05f)
			{
				this.bonusRect.localScale = new Vector3(skala, skala, 1f);
				yield return null;
			}
			for (float skala = 1.5f; skala >= 1f; skala -= 0.05f)
			{
				this.bonusRect.localScale = new Vector3(skala, skala, 1f);
				yield return null;
			}
		}
		this.pulsowanie = false;
	}

	public Text A;

	public string B;

	public Text AB;

	public string BB;

	public int AAB;

	public TextMeshProUGUI BAB;

	public Button ABB;

	private Samochod samochod;

	public Text AAAB;

	private bool pulsowanie;

	private RectTransform bonusRect;
}
