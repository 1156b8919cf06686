/*
 * Loads and saves a description text for the item named by Gra.abs.AAB through HTTP GET requests
 * to the base address in Gra.abs.BBBAB. Loading fills the input field and then shows the frame,
 * while saving sends the field's text, puts the response into the field and hides the frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Text;

public class OpisSpolki : MonoBehaviour
{
    public InputField TekstInput;
    public Button BtnPlus;
    public GameObject Ramka;

    public void WlaczOpis()
    {
        StartCoroutine(PobierzOpis());
    }
    IEnumerator PobierzOpis()
    {
        string url = Gra.abs.BBBAB + "PobierzOpis.php?spolka=" + WWW.EscapeURL(Gra.abs.AAB, System.Text.Encoding.UTF8);
        WWW dataLogin = new WWW(url);
        yield return dataLogin;
        // On a failed request the field keeps its text and the frame stays hidden.
        if (!string.IsNullOrEmpty(dataLogin.error))
            yield break;
        // The response body is wrapped in description tags, which are stripped before display.
        TekstInput.text = dataLogin.text.Replace("<Opis>", "").Replace("</Opis>", "");
        Ramka.SetActive(true);
    }
    public void ZapiszOpis()
    {
        StartCoroutine(ZapiszOpisWWW());
    }
    IEnumerator ZapiszOpisWWW()
    {
        string novaTresc = TekstInput.text;
        // Empty text is sent as a placeholder word instead.
        if (novaTresc.Length == 0)
            novaTresc = "Opis";
        string url = Gra.abs.BBBAB + "ZapiszOpis.php?spolka=" + WWW.EscapeURL(Gra.abs.AAB, System.Text.Encoding.UTF8)+
            "&opis="+WWW.EscapeURL(novaTresc, System.Text.Encoding.UTF8);

        WWW dataLoginZap = new WWW(url);
        yield return dataLoginZap;
        // After saving, the field holds the server's reply rather than the text that was sent.
        TekstInput.text = dataLoginZap.text;

        ZamknijOpis();

    }
    public void ZamknijOpis()
    {
        Ramka.SetActive(false);
    }
}
