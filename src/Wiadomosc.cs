/*
 * Holds an imie string, an integer ID and a DateTime converted from text by
 * Gra.abs.ZamienStringNaDate.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using TMPro;
public class Wiadomosc
{
    public string imie;
    public DateTime data;
    public int ID;
    public Wiadomosc(string date, string imie, int id)
    {
        this.data = Gra.abs.ZamienStringNaDate(date);
        this.imie = imie;
        this.ID = id;
    }
}
