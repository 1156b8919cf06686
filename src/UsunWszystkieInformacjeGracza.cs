/*
 * Gives buttons debug actions on the player's save data and currency. The wipe action clears
 * PlayerPrefs and the GameDataStore but keeps the nick and the waiting-time setting, seeds 100000
 * coins, then reloads the active scene. The other actions add fixed coin amounts or a given number
 * of crystals through Gra.abs, or delete only the nick.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using UnityEngine.SceneManagement;

public class UsunWszystkieInformacjeGracza : MonoBehaviour
{
    [FormerlySerializedAs("A")]
    public Text tekst;
    public void UsunWszystkieInformacje()
    {
        // Both values must be read before DeleteAll erases them. An empty nick is not written
        // back.
        string nick = PlayerPrefs.GetString("Nick");
        string czasOczekiwania = PlayerPrefs.GetString("zmniejszCzasOczekiwania", string.Empty);
        PlayerPrefs.DeleteAll();
        if (nick != string.Empty)
        {
            PlayerPrefs.SetString("Nick", nick);
            PlayerPrefsManager.Save();
        }
        PlayerPrefs.SetString("zmniejszCzasOczekiwania", czasOczekiwania);
        GameDataStore.instance.DeleteAll();
        // Written after the wipe so the reloaded scene starts with this coin balance.
        PlayerPrefs.SetInt("Monety", 100000);
        RestartujGre();
    }
    public void DodajZloto()
    {
        Gra.abs.AddCoins(10000L, false, true);
    }
    public void RestartujGre()
    {
        // Reloading by name rebuilds the scene's objects from the cleared data.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    public void DodajDuzoZlota()
    {
        Gra.abs.AddCoins(1000000L, false, true);
    }
    public void DodajKrysztaly(int ilosc)
    {
        Gra.abs.AddCrystals(ilosc);
    }
    private void WylaczPrzycisk()
    {
        base.gameObject.SetActive(false);
    }
    public void DodajBardzoDuzoZlota()
    {
        Gra.abs.AddCoins(1000000000L, false, true);
    }
    public void UsunNick()
    {
        PlayerPrefs.DeleteKey("Nick");
        PlayerPrefsManager.Save();
    }
}
