/*
 * Asks a server about the value in AAB and, only on the exact reply "tak", posts a mail message,
 * clears AAB and the saved "Spolka" preference, then swaps AAAAB for BBBB if shown.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using TMPro;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public partial class Gra : MonoBehaviour
{
    IEnumerator RozwiazanieSpolki()

    {
// AAB is URL-escaped as UTF-8; the coroutine waits at yield until the request completes.
string A = abs.BBBAB+ "SpolkaZostalaRozwiazana.php?spolka=" + WWW.EscapeURL(AAB, Encoding.UTF8); UnityEngine.WWW B = new UnityEngine.WWW (A); yield return B;
// AAB goes into the message before being cleared; any other reply leaves all state unchanged.
if (B.text == "tak") 
{Poczta.instancja.DodajWiadomosc("Spółka /1/ została rozwiązana.", true, false, AAB, string.Empty, string.Empty, string.Empty); AAB = string.Empty; PlayerPrefs.SetString("Spolka", string.Empty); PlayerPrefsManager.Save();
if (AAAAB.activeInHierarchy == true)
{AAAAB.SetActive(false); BBBB.SetActive(true);}
}
	}
}
