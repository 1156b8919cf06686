/*
 * Unity component that only holds public data fields and has no behaviour; Unity serializes these
 * fields, so each can be set in the Inspector.
 */
using UnityEngine;

public class WierszSpolki : MonoBehaviour
{
    public string nazwa_spolki;
    public int part_spolki;
    public int procent_spolki;
    public int ffp_gracza;
    public string status_notowania;
    public string procent_spolki_str;
    public int aktualnePunkty;
    public int PotrzebnePunkty;
    public int poziomSpolki;
    public int pozycja;
    /// <summary>
    /// Starts as an empty string rather than null, unlike the other string fields.
    /// </summary>
    public string opisSpolki = string.Empty;
    public string hashHasla = string.Empty;
}
