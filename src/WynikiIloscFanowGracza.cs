/*
 * Plain data record rather than a Unity component, so it is created with new and filled entirely
 * by its constructor.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class WynikiIloscFanowGracza
{

    public string NickGracza;
    public string NazwaFanClubu;
    public string NazwaNotowanej;
    public int Ffp;
    public DateTime DataObliczen;

    /// <summary>
    /// Copies each argument into the field of the same name; ffp and dataObliczen go to Ffp and
    /// DataObliczen.
    /// </summary>
    public WynikiIloscFanowGracza(string NickGracza, string NazwaFanClubu, string NazwaNotowanej, int ffp, DateTime dataObliczen)
    {
        this.NickGracza = NickGracza;
        this.NazwaFanClubu = NazwaFanClubu;
        this.NazwaNotowanej = NazwaNotowanej;
        this.Ffp = ffp;
        this.DataObliczen = dataObliczen;
    }
}
