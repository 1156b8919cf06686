/*
 * Checks for a connection when the scene starts, then sends player data that was saved while
 * offline. Start stores this instance in the static AB and runs a coroutine that requests
 * Internet.php from the base address in Gra.abs.BBBAB. An empty reply ends the check: it either
 * switches to the offline view through NieMaInternetu, when Gra.abs.abt is non-empty, or shows a
 * translated message. Otherwise it replays two PlayerPrefs queues stored as space-separated
 * strings, sending one request per record. When a request fails, the records not yet sent are
 * saved back so the next start tries them again.
 */
using System.Collections;
using UnityEngine;
using TMPro;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;

public class BrakInternetu : MonoBehaviour
{
    public GameObject A;
    public bool B;
    /// <summary>
    /// AB is assigned in Start, so it is null until then and refers to the most recently started
    /// instance.
    /// </summary>
    public static BrakInternetu AB;
    public List<GameObject> BB;
    public GameObject AAB;
    private void Start()
    {
        AB = this;
        StartCoroutine(BrakPolaczeniaZInternetem());
        // The key is written by ZamknijRamkaUsprawniamySerwer, which does not deactivate AAB
        // itself, so AAB is hidden only from the next Start onward.
        if (PlayerPrefs.GetString("ramkaUsprawniamySerwer") == "tak")
        {
            AAB.SetActive(false);
        }
    }
    public void ZamknijRamkaUsprawniamySerwer()
    {
        PlayerPrefs.SetString("ramkaUsprawniamySerwer", "tak");
        PlayerPrefs.Save();
    }
    private IEnumerator BrakPolaczeniaZInternetem()
    {
        WWW www = new WWW(Gra.abs.BBBAB + "Internet.php");
        yield return www;
        if (www.text.Length == 0)
        {
            if (Gra.abs.abt != string.Empty)
            {
                NieMaInternetu();
            }
            else
            {
                Nick.instancja.Komunikat.text = Tlumaczenia.instancja.Tlumaczenie("Sprawdź czy jesteś połączony z internetem.", null);
            }
            yield break;
        }
        string zapisGracza = PlayerPrefs.GetString("ZapiszGracza");
        // If ABBB matches none of the three ranks, ranga stays empty and the request sends an
        // empty rank parameter.
        string ranga = string.Empty;
        if (Gra.abs.ABBB == Ranga.Zwykla)
        {
            ranga = "Zwykla";
        }
        else if (Gra.abs.ABBB == Ranga.ZastepcaPrezesa)
        {
            ranga = "ZastepcaPrezesa";
        }
        else if (Gra.abs.ABBB == Ranga.Prezes)
        {
            ranga = "Prezes";
        }

        if (zapisGracza != string.Empty)
        {
            // Each record is a triple of money, earned money and fans, so "100 50 7 200 60 8 "
            // splits into six entries and makes two requests, at i=0 and i=3.
            string[] daneGracza = zapisGracza.Split(new char[] { ' ' },
            System.StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < daneGracza.Length; i = i + 3)
            {
                WWW www2;
                string adres = Gra.abs.BBBAB + "ZapiszGracza.php?"
                    + "Nick=" + WWW.EscapeURL(Gra.abs.abt, System.Text.Encoding.UTF8)
                    + "&nazwaSpolki=" + WWW.EscapeURL(Gra.abs.AAB, System.Text.Encoding.UTF8)
                    + "&ranga=" + WWW.EscapeURL(ranga, System.Text.Encoding.UTF8)
                    + "&pieniadze=" + WWW.EscapeURL(daneGracza[i], System.Text.Encoding.UTF8)
                    + "&zdobytePieniadze=" + WWW.EscapeURL(daneGracza[i + 1], System.Text.Encoding.UTF8)
                    + "&fani=" + WWW.EscapeURL(daneGracza[i + 2], System.Text.Encoding.UTF8)
                    + "&prestiz=" + WWW.EscapeURL(Gra.abs.ABAB.ToString(), System.Text.Encoding.UTF8)
                    + "&krysztaly=" + WWW.EscapeURL(Gra.abs.B.ToString(), System.Text.Encoding.UTF8);
                www2 = new WWW(adres);
                yield return www2;
                if (!string.IsNullOrEmpty(www2.error))
                {
                    // Keeps the records from index i onward. If the request at i=3 fails, the
                    // saved value is "200 60 8 ", so the failed record is sent again later.
                    PlayerPrefs.SetString("ZapiszGracza", string.Join(" ", daneGracza, i, daneGracza.Length - i) + " ");
                    PlayerPrefs.Save();
                    yield break;
                }
                // Waits one second between requests, so records are sent one at a time.
                yield return new WaitForSeconds(1f);
            }
            // The queue is cleared only after every record has been sent without error.
            PlayerPrefs.SetString("ZapiszGracza", string.Empty);
            PlayerPrefs.Save();
        }
        string zapisFanow = PlayerPrefs.GetString("ZapiszIloscFanowGraczyFabryka");
        if (zapisFanow != string.Empty)
        {
            string[] daneFanow = zapisFanow.Split(new char[] { ' ' },
                System.StringSplitOptions.RemoveEmptyEntries);
            // Records here are pairs of fans and date, so the loop steps by two.
            for (int i = 0; i < daneFanow.Length; i = i + 2)
            {
                WWW www2;
                string adres = Gra.abs.BBBAB + "ZapiszIloscFanowGraczyFabryka.php?"
                    + "nick=" + WWW.EscapeURL(Gra.abs.abt, System.Text.Encoding.UTF8)
                    + "&kraj=" + WWW.EscapeURL(Gra.abs.AB, System.Text.Encoding.UTF8)
                    + "&pelnaNazwaKraju=" + WWW.EscapeURL(Gra.abs.BB, System.Text.Encoding.UTF8)
                    + "&fani=" + WWW.EscapeURL(daneFanow[i], System.Text.Encoding.UTF8)
                    + "&data=" + WWW.EscapeURL(daneFanow[i + 1], System.Text.Encoding.UTF8);
                www2 = new WWW(adres);
                yield return www2;
                if (!string.IsNullOrEmpty(www2.error))
                {
                    PlayerPrefs.SetString("ZapiszIloscFanowGraczyFabryka", string.Join(" ", daneFanow, i, daneFanow.Length - i) + " ");
                    PlayerPrefs.Save();
                    yield break;
                }
                yield return new WaitForSeconds(1f);
            }
            PlayerPrefs.SetString("ZapiszIloscFanowGraczyFabryka", string.Empty);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Sets B, shows A and hides every object in BB, so the game switches to its offline state.
    /// </summary>
    public void NieMaInternetu()
    {
        B = true;

        A.SetActive(true);
        foreach (GameObject s in BB)
        {
            s.SetActive(false);
        }
    }
}
