/*
 * Holds one achievement's name, description, icon, long thresholds and int rewards, given directly
 * or parsed from one '|'-separated text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class OsiagniecieDane
{
    public string Nazwa;

    public List<long> Progi;

    public List<int> Nagrody;

    public string Opis;

    public Sprite Ikona;

    public OsiagniecieDane(string nazwa, List<long> progi, List<int> nagrody, string opis, Sprite ikona)
    {
        this.Nazwa = nazwa;
        this.Progi = progi;
        this.Nagrody = nagrody;
        this.Opis = opis;
        this.Ikona = ikona;
    }

    public OsiagniecieDane(string nazwa, string dane, string opis, Sprite ikona)
    {
        this.Nazwa = nazwa;
        // Empty pieces, such as those from a trailing '|', are dropped, and pieces with neither
        // marker are ignored.
        string[] array = dane.Split(new char[]
        {
            '|'
        }, StringSplitOptions.RemoveEmptyEntries);
        this.Nagrody = new List<int>();
        this.Progi = new List<long>();
        string[] array2 = array;
        for (int i = 0; i < array2.Length; i++)
        {
            string text = array2[i];
            // The reward test runs first, so a piece containing both markers counts only as a
            // reward; a non-numeric remainder makes Convert throw.
            if (text.Contains("Nagroda:"))
            {
                this.Nagrody.Add(Convert.ToInt32(text.Replace("Nagroda: ", string.Empty).Trim()));
            }
            else if (text.Contains("x = "))
            {
                // Inner spaces are stripped so grouped digits parse: "x = 1 000" becomes 1000.
                this.Progi.Add(Convert.ToInt64(text.Replace("x = ", string.Empty).Trim().Replace(" ", string.Empty)));
            }
        }
        this.Opis = opis;
        this.Ikona = ikona;
    }
}
