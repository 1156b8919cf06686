/*
 * Runs the "leave company" dialog, whose wording depends on the player's rank, and the leave
 * action with its rejoin cooldown. Leaving stores a deadline in PlayerPrefs. Start reloads that
 * deadline, and Update compares it with UTC time each frame to lock the confirm button and show a
 * countdown until it passes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class WyjscieZeSpolki : MonoBehaviour
{
	private void Start()
	{
		bool flag = PlayerPrefs.HasKey("czasOczekiwaniaNaDolaczenieDoSpolki");
		// With no stored key, kiedyMozeWejsc keeps its default value, which is in the past, so
		// Update enables the button.
		if (flag)
		{
			this.kiedyMozeWejsc = Gra.abs.ZamienStringNaDate(PlayerPrefs.GetString("czasOczekiwaniaNaDolaczenieDoSpolki"));
		}
	}

	private void Update()
	{
		bool flag = (this.kiedyMozeWejsc - DateTime.UtcNow).TotalHours > 0.0;
		if (flag)
		{
			// The button and panel are toggled only when the state changes, not on every frame.
			bool interactable = this.guzikPotwierdz.interactable;
			if (interactable)
			{
				this.czasOczekiwaniaNaDolaczenieDoSpolki.SetActive(true);
				this.guzikPotwierdz.interactable = false;
			}
			TimeSpan timeSpan = this.kiedyMozeWejsc - DateTime.UtcNow;
			// Only the Hours and Minutes parts are shown, unpadded: 3 h 5 min left gives "3:5h",
			// and whole days are dropped.
			this.czas.text = timeSpan.Hours.ToString() + ":" + timeSpan.Minutes.ToString() + "h";
		}
		else
		{
			bool flag2 = !this.guzikPotwierdz.interactable;
			if (flag2)
			{
				this.czasOczekiwaniaNaDolaczenieDoSpolki.SetActive(false);
				this.guzikPotwierdz.interactable = true;
				this.czas.text = string.Empty;
			}
		}
	}

	public void OtworzWyjscieZeSpolki()
	{
		this.KoniecPanel.SetActive(true);
		// A president sees the recommended panel and an explanation instead of the leave option.
		if (Gra.abs.ABBB == Ranga.Prezes)
		{
			this.rekomendowany.SetActive(true);
			this.innaOpcja.SetActive(false);
			this.tlo_Opis.text = Tlumaczenia.instancja.Tlumaczenie("Nie możesz wyjść ze spółki, ponieważ jesteś jej prezesem. \n Aby ją opuścić awansuj innego gracza na prezesa lub użyj guzika 'rozwiąż spółkę'.", null);
			return;
		}
		this.rekomendowany.SetActive(false);
		this.innaOpcja.SetActive(true);
		this.tlo_Opis.text = Tlumaczenia.instancja.Tlumaczenie("Wyjście ze spółki wiąże się z utratą bonusów, które ta dawała. \n Zostanie również nałożona na ciebie 24 godzinna kara w trakcie której nie będziesz mógł dołączyć do innej spółki.", null);
	}

	public void ZamknijWyjscieZeSpolki()
	{
		this.KoniecPanel.SetActive(false);
	}

	public void OpuscSpolke()
	{
		// The four-hour UTC deadline is also saved as a string, so Start can restore it after a
		// restart.
		this.kiedyMozeWejsc = DateTime.UtcNow.AddHours(4.0);
		PlayerPrefs.SetString("Spolka", string.Empty);
		PlayerPrefs.SetString("czasOczekiwaniaNaDolaczenieDoSpolki", Gra.abs.ZamienDateNaString(this.kiedyMozeWejsc));
		PlayerPrefsManager.Save();
		RangaGracza.B.ZapiszRange(Gra.abs.abt, "Wyszedl");
		Gra.abs.AAB = string.Empty;
		Spolka.instancja.panelBoczny.SetActive(false);
		this.obj_rekompensata.SetActive(true);
		this.ZamknijWyjscieZeSpolki();
		SoundManager.instance.PlayLeaveCompany();
		this.buttonCancel.SetActive(false);
	}

	public static WyjscieZeSpolki staticg;

	public GameObject KoniecPanel;

	public Text tlo_Opis;

	public GameObject rekomendowany;

	public GameObject innaOpcja;

	private DateTime kiedyMozeWejsc;

	public Text czas;

	public GameObject czasOczekiwaniaNaDolaczenieDoSpolki;

	public Button guzikPotwierdz;

	public GameObject obj_rekompensata;

	public GameObject buttonCancel;
}
