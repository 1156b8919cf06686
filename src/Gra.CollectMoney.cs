/*
 * Fetches from the server the money, fans and crystals owed to the player by nick, and credits
 * them.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

public partial class Gra : MonoBehaviour
{
	IEnumerator OdbierzPieniadze()
	{
		string hash = abs.BBBAB + "OdbierzPieniadze.php?Nick=" + WWW.EscapeURL (abs.abt);
		WWW hs_post = new WWW(hash);
		yield return hs_post;
		
		string Odpowiedz = hs_post.text.Replace("<br/>", "\n");
		List<string> values = Odpowiedz.Split (new [] { "\n" }, StringSplitOptions.RemoveEmptyEntries).ToList ();
		
		// The reply is read as lines in groups of three: coins, fans, crystals. A line count not
		// divisible by three credits nothing at all.
		if (values.Count % 3 == 0)
		{
			for (int i = 0; i < values.Count; i = i + 3)
			{
				AddCoins (Convert.ToInt64(values[i]), false, true);
				PanelLiczniki.BAB.DodajFanow (Convert.ToInt32 (values [i + 1]));
				AddCrystals(Convert.ToInt32(values[i+2]));
			}
		}
	}
}
