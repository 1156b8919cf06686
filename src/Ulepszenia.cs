/*
 * Opens an upgrade panel for one car and closes it again. WlaczUlepszenia stores the car, shows
 * zaslona and hides zaslona2, sets a translated heading, then refreshes every entry in WPList. Two
 * entries, picked by their bonus text, are shown or hidden according to checks on that car.
 * ZamknijUlepszenia swaps the two objects back.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Ulepszenia : MonoBehaviour
{
    public Samochod samochodGraczaForum;
    /// <summary>
    /// Set only in Start, so it stays null for callers that run before this component starts.
    /// </summary>
    public static Ulepszenia WPF;

    public GameObject zaslona;
    public GameObject zaslona2;

    public List<Ulepszenie> WPList;

    public Text opisUpgradu;

    void Start()
    {
        WPF = this;
    }

    public void WlaczUlepszenia(Samochod samochodGracza)
    {
        
        samochodGraczaForum = samochodGracza;

        zaslona.SetActive(true);
        zaslona2.SetActive(false);

        opisUpgradu.text = Tlumaczenia.instancja.Tlumaczenie("Ulepszenia")+" "+Tlumaczenia.instancja.NazwaSamochodu(samochodGraczaForum.BBB);


        foreach (Ulepszenie ulepszenie in WPList)
        {
            ulepszenie.PrzyciskWlaczony();
            ulepszenie.WyswietlBonus();

            // Matched by exact bonus-name text, so renaming an upgrade's B drops it out
            // of this check and leaves its previous active state.
            if (ulepszenie.B == "Zmniejszenie kosztu produkcji")
            {
                if (!samochodGraczaForum.IstniejaCoNajmniejDwaMaterialy(samochodGraczaForum))
                {
                    ulepszenie.gameObject.SetActive(false);
                }
                else
                {
                    ulepszenie.gameObject.SetActive(true);
                }
            }


            // This is a separate if, not else-if, so every entry is tested against both bonus
            // texts.
            if (ulepszenie.B == "Skrócenie czasu budowy samochodu")
            {
                if (samochodGraczaForum.BudowaTrwaZaKrotko(samochodGraczaForum))
                {
                    ulepszenie.gameObject.SetActive(false);
                }
                else
                {
                    ulepszenie.gameObject.SetActive(true);
                }

            }


        }




    }//final void



    public void ZamknijUlepszenia()
    {
        // The stored car is left in samochodGraczaForum after closing.
        zaslona.SetActive(false);
        zaslona2.SetActive(true);




    }




}//final class ulepszenia
