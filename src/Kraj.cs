/*
 * Sends country data to server PHP scripts through Unity WWW coroutines, reached via the static
 * field A.
 */
using System.Collections;
using UnityEngine;

public class Kraj : MonoBehaviour
{
    public static Kraj A;

    public IEnumerator SprawdzCzyKrajZostalZapisany(string kraj)
    {
        // Values are UTF-8 escaped so spaces and non-ASCII text survive the query string.
        string url = Gra.abs.BBBAB + "CzyKrajZostalZapisany.php?Kraj=" + WWW.EscapeURL(kraj, System.Text.Encoding.UTF8) + "&Nick=" + WWW.EscapeURL(Gra.abs.abt, System.Text.Encoding.UTF8);
        WWW www = new WWW(url);
        yield return www;
    }

    public IEnumerator ZapiszKraj(string kraj, string pelnaNazwaKraju)
    {
        string url = Gra.abs.BBBAB + "ZapiszKraj.php?Kraj=" + WWW.EscapeURL(kraj, System.Text.Encoding.UTF8) + "&PelnaNazwaKraju=" + WWW.EscapeURL(pelnaNazwaKraju, System.Text.Encoding.UTF8);
        WWW www = new WWW(url);
        yield return www;
        // Runs after the request finishes, starting the nick save only when abt is empty and ABBBB
        // is false.
        if (Gra.abs.abt == "" && !Gra.abs.ABBBB)
            StartCoroutine(Nick.instancja.ZapiszNick());
    }

    private void Start()
    {
        // A stays null until Start runs.
        A = this;
    }
}
