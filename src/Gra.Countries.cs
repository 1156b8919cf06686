/*
 * Loads the country list from the server into a code-to-name dictionary and a matching dropdown,
 * and fetches server data that is credited to the player as coins and crystals. Both are
 * coroutines that wait for a WWW request, then parse its text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using System.Text;

public partial class Gra : MonoBehaviour
{
    /// <summary>
    /// Starts WybierzKrajZComboboxu as a separate coroutine without waiting for it, then yields one
    /// frame.
    /// </summary>
    public IEnumerator WybierzKrajZComboboxuLepszySsie()
    {
        StartCoroutine(WybierzKrajZComboboxu());
        yield return null;
    }

    public IEnumerator PobierzKraje()
    {
        WWW www = new WWW(abs.BBBAB + "PobierzKraje.php");
        yield return www;
        // The response is a flat "<br/>"-separated list of code/name pairs, e.g. "PL<br/>Poland"
        // adds key PL and option Poland.
        List<string> K = www.text.Split(new string[] { "<br/>" }, StringSplitOptions.RemoveEmptyEntries).ToList();
        ABABB = new Dictionary<string, string>();
        BBABB.options.Clear();
        // Other is added first, so it is always dropdown option 0; skipping OT in the loop keeps
        // Add from throwing on a duplicate key.
        ABABB.Add("OT", "Other");
        BBABB.options.Add(new Dropdown.OptionData("Other"));
        for (int i = 0; i < K.Count; i += 2)
        {
            if (K[i] == "CountryCode" || K[i] == "OT")
            {
                continue;
            }
            ABABB.Add(K[i], K[i + 1]);
            BBABB.options.Add(new Dropdown.OptionData(K[i + 1]));
        }
        BABBB.SetActive(true);
    }

    private IEnumerator TestDaily()
    {
        string addr = abs.BBBAB + "OnData Callback has addr: " + WWW.EscapeURL(abs.abt, Encoding.UTF8);
        WWW www = new WWW(addr);
        yield return www;
        string s = www.text.Replace("iloscWyprodukowanychSamochodow", "-");
        List<string> B = s.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        int Xe = 2;
        // Only whole pairs are processed; an odd count credits nothing.
        if ((B.Count % Xe) == 0)
        {
            for (int i = 0; i < B.Count; i = i + 2)
            {
                // Each pair is coins then crystals, e.g. "100\5" adds 100 coins and 5 crystals.
                AddCoins(Convert.ToInt64(B[i]), true, false);
                PanelLiczniki.BAB.UpdateCrystals();
                AddCrystals(Convert.ToInt32(B[i + 1]));
            }
        }
    }
}
