/*
 * Loads saved hires from PlayerPrefs into AAAAB, assigns them to the stations of the current shift
 * (PanelLiczniki.BAB.ABBB), fills BBBBB with Konserwator hires, sends one worn station to repair,
 * charges weekly wages and rolls random candidates. DodajZatrudnionychPracownikow builds AAAAB
 * and, when cyclic, schedules ZmienPracownikowNaStanowiskach every two seconds, so station
 * assignment and the BBBBB table both come from that list. KonserwacjaStanowisk reads the BBBBB
 * slot for the current shift, and Pensje moves each hire's dataZakonczenia forward in saved
 * seven-day steps.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class DzialPersonalny : MonoBehaviour
{
    private bool PracownikCzekaNaZatrudnieniePonizej1Dnia()
    {
        // The key is built from BABB and A; with no stored value the fallback date is seven days
        // before the current UTC time.
        string s = PlayerPrefs.GetString("Pracownik " + BABB + " " + A, Gra.abs.ZamienDateNaString(DateTime.UtcNow.AddDays(-7.0)));
        DateTime dateTime = Gra.abs.ZamienStringNaDate(s);
        // A stored date later than NajblizszePoludnie gives a negative span, which also returns
        // true.
        if ((Gra.abs.NajblizszePoludnie() - dateTime).TotalHours <= 24.0)
        {
            return true;
        }
        return false;
    }

    private void KonserwacjaStanowisk()
    {
        bool flag = false;
        // A null slot means this shift has no maintenance worker, and the else branch then makes
        // the Konserwator image fully transparent.
        if (BBBBB[PanelLiczniki.BAB.ABBB] != null)
        {
            Konserwator.BABB.BBAB.color = Color.white;
            foreach (Stanowisko item in ABABB)
            {
                if (!(item.standAktualny == null) && item.id == PanelLiczniki.BAB.ABBB)
                {
                    // Only the first station on this shift whose units produced exceed its durability is
                    // taken for repair; every later station has its repair attempt stopped.
                    if (!flag && item.standAktualny.unitsProduced > item.standAktualny.GetDurabilityMin())
                    {
                        // A repair starts only if the station has no BAAAB, Konserwator.BABB.BB is
                        // false and the image is fully opaque; flag is set either way, so no later
                        // station is taken in this pass.
                        if (item.standAktualny.BAAAB == null && !Konserwator.BABB.BB && Konserwator.BABB.BBAB.color.a == 1f)
                        {
                            item.standAktualny.BAAAB = BBBBB[PanelLiczniki.BAB.ABBB];
                            Konserwator.BABB.Stanowisko(item.standAktualny.number - 1, false, item.standAktualny.level, item.standAktualny.appearance.repairButton.transform.position);
                            Konserwator.BABB.ABBB = item.standAktualny;
                        }
                        flag = true;
                    }
                    else
                    {
                        item.standAktualny.appearance.repairButton.GetComponent<RepairButton>().ZatrzymajProbeNaprawy();
                    }
                }
            }
        }
        else
        {
            // Alpha 0 also blocks any repair start, since the repair check needs alpha exactly 1.
            Konserwator.BABB.BBAB.color = new Color(1f, 1f, 1f, 0f);
        }
    }

    public void ZamknijDzialPersonalny()
    {
        BBB.alpha = 0f;
        BBB.blocksRaycasts = false;
        AAAB.alpha = 0f;
        AAAB.blocksRaycasts = false;
        Gra.abs.WczytajKomponentDlaWszystkichChild(AAAB.gameObject);
        ZmianyUstawienKamery.A.AktywnaKamera = true;
    }

    public void ZmienPracownikowNaStanowiskach()
    {
        UnityEngine.Debug.Log("ZmienPracownikowNaStanowiskach");
        foreach (Stanowisko item in ABABB)
        {
            if (item.id == PanelLiczniki.BAB.ABBB && !(item.standAktualny == null))
            {
                // A station type with no worker on this shift stops its work attempt and gets no
                // assignment.
                if (NaObecnejZmianieNieMaPracownika(item.typStanowiska))
                {
                    item.standAktualny.ZatrzymajProbePracy();
                    continue;
                }
                foreach (Zatrudniony item2 in AAAAB)
                {
                    // The first matching hire whose zatrudniony flag is false is taken; the
                    // reference comparison keeps the production-line animation from restarting
                    // when that worker is already on the station.
                    if (item2.idStanowiska == PanelLiczniki.BAB.ABBB && item2.typStanowiska == item.typStanowiska && !item2.pracownikDane.zatrudniony)
                    {
                        if ((object)item.standAktualny.AAAAB != item2.pracownikDane)
                        {
                            item.standAktualny.AAAAB = item2.pracownikDane;
                            item.standAktualny.StartAnimationOfProductionLine();
                        }
                        break;
                    }
                }
            }
        }
        // The maintenance slots are cleared first so a worker who no longer exists does not remain
        // in the table; indexes 0 to 2 are the shift slots cleared here.
        for (int num = 0; num < BBBBB.Length; num++)
        {
            BBBBB[num] = null;
        }
        foreach (Zatrudniony item3 in AAAAB)
        {
            // Each Konserwator hire fills the slot at its idStanowiska, so that id must be below
            // BBBBB.Length; a second Konserwator with the same id overwrites the first.
            if (item3.typStanowiska == "Konserwator")
            {
                BBBBB[item3.idStanowiska] = item3.pracownikDane;
            }
        }
    }

    private void Pensje()
    {
        foreach (Zatrudniony item in AAAAB)
        {
            // Missed weeks are caught up in one call: a hire whose dataZakonczenia is three weeks
            // behind ABAB is charged three times, each pass moving the date seven days forward and
            // saving it.
            while (item.pracownikDane.dataZakonczenia < PanelLiczniki.BAB.ABAB)
            {
                float @float = UnityEngine.PlayerPrefs.GetFloat("Pierwsza Wyplata " + item.pracownikDane.indeks);
                // A stored first payment is charged once and reset to 0, so later weeks charge
                // dokladnoscWartosc; Convert.ToInt32 rounds the float to the nearest integer,
                // halves to even.
                if (@float != 0f)
                {
                    Gra.abs.Pay(Convert.ToInt32(@float), false);
                    UnityEngine.PlayerPrefs.SetFloat("Pierwsza Wyplata " + item.pracownikDane.indeks, 0f);
                    PlayerPrefsManager.Save();
                    Osiagniecia.instancja.DodajIlosc("Wydaj na pensję x pieniędzy", Convert.ToInt32(@float));
                }
                else
                {
                    Gra.abs.Pay(item.pracownikDane.dokladnoscWartosc, false);
                    Osiagniecia.instancja.DodajIlosc("Wydaj na pensję x pieniędzy", item.pracownikDane.dokladnoscWartosc);
                }
                item.pracownikDane.dataZakonczenia = item.pracownikDane.dataZakonczenia.AddDays(7.0);
                item.pracownikDane.ZapiszPracownikaDoPlayerPrefs();
            }
        }
    }

    public PracownikDane NowyPracownik(bool wymarzony)
    {
        // A wymarzony candidate gets 3; otherwise a coin flip gives 0 or 1 to 3, because the
        // integer Range excludes its upper bound.
        int num = 0;
        if (wymarzony)
        {
            num = 3;
        }
        else if (UnityEngine.Random.Range(0f, 1f) <= 0.5f)
        {
            num = UnityEngine.Random.Range(1, 4);
        }
        int r = 0;
        float num2 = UnityEngine.Random.Range(0f, 1f);
        if (!wymarzony)
        {
            // num2 = 0.40 falls in [0.34, 0.48) and gives r = 3; only the r = 6 band is widened by
            // UlepszenieSzansePracownikWybitny, and everything above it gives 7.
            if (num2 >= 0f && num2 < 0.14f)
            {
                r = 1;
            }
            else if (num2 >= 0.14f && num2 < 0.34f)
            {
                r = 2;
            }
            else if (num2 >= 0.34f && num2 < 0.48f)
            {
                r = 3;
            }
            else if (num2 >= 0.48f && num2 < 0.62f)
            {
                r = 4;
            }
            else if (num2 >= 0.62f && num2 < 0.67f)
            {
                r = 5;
            }
            else if (num2 >= 0.67f && num2 < 0.7f + UlepszenieSzansePracownikWybitny())
            {
                r = 6;
            }
            else
            {
                r = 7;
            }
        }
        else
        {
            // Only the upper bounds shrink: with a bonus of 0.05, num3 is 0.01, and num2 = 0.205
            // misses the r = 2 band [0.12, 0.20) and every later lower bound, so it gets r = 6; r
            // is never 7 in this branch.
            float num3 = UlepszenieSzansePracownikWybitny() / 5f;
            if (num2 >= 0f && num2 < 0.12f - num3)
            {
                r = 1;
            }
            else if (num2 >= 0.12f && num2 < 0.21f - num3)
            {
                r = 2;
            }
            else if (num2 >= 0.21f && num2 < 0.33f - num3)
            {
                r = 3;
            }
            else if (num2 >= 0.33f && num2 < 0.45f - num3)
            {
                r = 4;
            }
            else if (num2 >= 0.45f && num2 < 0.75f - num3)
            {
                r = 5;
            }
            else
            {
                r = 6;
            }
        }
        // Gives a multiple of 5 from 5 to 25.
        int num4 = UnityEngine.Random.Range(1, 6) * 5;
        // Neither name list may be empty, since Range(0, 0) returns 0 and indexing an empty list
        // throws; the other integer draws give 100 to 299 and 1 to 3.
        PracownikDane pracownikDane = new PracownikDane(ABAAB[UnityEngine.Random.Range(0, ABAAB.Count)] + " " + BBAAB[UnityEngine.Random.Range(0, BBAAB.Count)], num, UnityEngine.Random.Range(100, 300), r, UnityEngine.Random.Range(1, 4), num4, "zdjecie", 0, 0, 0);
        return pracownikDane;
    }

    private void DodajZatrudnionychPracownikow(bool cyklicznie)
    {
        // The list is replaced, so only hires whose key matches a station type and id in ABABB are
        // kept.
        AAAAB = new List<Zatrudniony>();
        foreach (Stanowisko item in ABABB)
        {
            if (UnityEngine.PlayerPrefs.HasKey("Zatrudniony " + item.typStanowiska + " " + item.id))
            {
                PracownikDane pracownikDane = new PracownikDane(UnityEngine.PlayerPrefs.GetInt("Zatrudniony " + item.typStanowiska + " " + item.id));
                AAAAB.Add(new Zatrudniony(pracownikDane.cecha, item.id, pracownikDane));
            }
        }
        if (cyklicznie)
        {
            // Each call with true adds another repeating invoke, so two such calls run the refresh
            // twice per cycle.
            InvokeRepeating("ZmienPracownikowNaStanowiskach", 0f, 2f);
        }
    }
}
