/*
 * Lets a single scene MonoBehaviour act as an on/off switch for PlayerPrefs.Save. Every static
 * accessor returns the same cached instance. Each one finds it with FindObjectOfType on first use,
 * or again after the cached object is gone, and whichever accessor does that lookup sets the
 * flag's starting value. The Zapisz methods and Save write PlayerPrefs to disk only while the flag
 * is true. The Wlacz, Aktywuj, Wylacz and Dezaktywuj methods set the flag, and the combined ones
 * set it and then run a save. Because every path reads and writes the same field, a toggle made
 * through any accessor governs every save.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class PlayerPrefsManager : MonoBehaviour
{
    /// <summary>
    /// The one switch checked by every save method. A lookup sets it, and after that only the
    /// toggle methods change it, so a value set through one accessor stays in force for all the
    /// others.
    /// </summary>
    private bool takSerwer;
    /// <summary>
    /// Shared by every accessor. Unity's overloaded bool test treats a destroyed object as missing,
    /// so the scene search runs again once the cached object is destroyed.
    /// </summary>
    private static PlayerPrefsManager instance;
    /// <summary>
    /// Lazy accessor. If nothing is cached it searches the scene and caches what it finds with the
    /// flag set to false. If nothing is found it logs an error and returns null. Later calls return
    /// the cached object and leave the flag alone. The other accessors repeat this pattern and
    /// differ only in the logged text and the starting flag value.
    /// </summary>
    public static PlayerPrefsManager SerwerPoczty()
    {
        if (!PlayerPrefsManager.instance)
        {
            // FindObjectOfType yields null when no active component exists, and the as cast keeps
            // that null, so the check below catches it.
            PlayerPrefsManager.instance = FindObjectOfType(typeof(PlayerPrefsManager)) as PlayerPrefsManager;
            if (!PlayerPrefsManager.instance)
                Debug.LogError("Poczta ");
            else
                PlayerPrefsManager.instance.takSerwer = false;
        }
        // Null when the search failed. Any caller that then reads or writes takSerwer on it throws
        // a NullReferenceException.
        return PlayerPrefsManager.instance;
    }
    /// <summary>
    /// Clears the shared flag, then calls ZapiszZadania, which reads that same flag. Since the flag
    /// was just set to false, that save returns early and nothing is written.
    /// </summary>
    public static void WylaczGlownyIZapiszZadania()
    {
        PlayerPrefsManager.SerwerGlowny().takSerwer = false;
        PlayerPrefsManager.ZapiszZadania();
    }
    /// <summary>
    /// A first lookup made from here starts the flag false.
    /// </summary>
    public static PlayerPrefsManager SerwerQuestow()
    {
        if (!PlayerPrefsManager.instance)
        {
            PlayerPrefsManager.instance = FindObjectOfType(typeof(PlayerPrefsManager)) as PlayerPrefsManager;
            if (!PlayerPrefsManager.instance)
                Debug.LogError("QuestManager#QuestUICallback");
            else
                PlayerPrefsManager.instance.takSerwer = false;
        }
        return PlayerPrefsManager.instance;
    }
    /// <summary>
    /// Writes only while the shared flag is true. If this call does the first lookup, SerwerSpolki
    /// starts the flag true, so that first save goes ahead.
    /// </summary>
    public static void ZapiszSpolki()
    {
        if (!PlayerPrefsManager.SerwerSpolki().takSerwer)
            return;
        PlayerPrefs.Save();
    }
    /// <summary>
    /// A first lookup made from here starts the flag true. Which accessor the game reaches first
    /// therefore decides whether saving starts enabled.
    /// </summary>
    public static PlayerPrefsManager SerwerZadan()
    {
        if (!PlayerPrefsManager.instance)
        {
            PlayerPrefsManager.instance = FindObjectOfType(typeof(PlayerPrefsManager)) as PlayerPrefsManager;
            if (!PlayerPrefsManager.instance)
                Debug.LogError("Zadanie ");
            else
                PlayerPrefsManager.instance.takSerwer = true;
        }
        return PlayerPrefsManager.instance;
    }
    /// <summary>
    /// Disables every gated save, not only ZapiszGlowny, because all of them read this one flag.
    /// </summary>
    public static void WylaczGlowny()
    {
        PlayerPrefsManager.SerwerGlowny().takSerwer = false;
    }
    /// <summary>
    /// A first lookup made from here starts the flag true.
    /// </summary>
    public static PlayerPrefsManager SerwerDebug()
    {
        if (!PlayerPrefsManager.instance)
        {
            PlayerPrefsManager.instance = FindObjectOfType(typeof(PlayerPrefsManager)) as PlayerPrefsManager;
            if (!PlayerPrefsManager.instance)
                Debug.LogError("DEBUG");
            else
                PlayerPrefsManager.instance.takSerwer = true;
        }
        return PlayerPrefsManager.instance;
    }
    /// <summary>
    /// Sets the flag true, then calls ZapiszNatychmiast, which checks the same flag through
    /// SerwerTak. Whenever an instance exists, the write happens.
    /// </summary>
    public static void WlaczDaneIZapiszNatychmiast()
    {
        PlayerPrefsManager.SerwerDanych().takSerwer = true;
        PlayerPrefsManager.ZapiszNatychmiast();
    }
    public static void WylaczGlownyIZapiszPoczte()
    {
        PlayerPrefsManager.SerwerGlowny().takSerwer = false;
        PlayerPrefsManager.ZapiszPoczte();
    }
    /// <summary>
    /// Gated by the shared flag. If SerwerRangi does the first lookup here, the flag starts false
    /// and nothing is written until something enables it.
    /// </summary>
    public static void ZapiszRangi()
    {
        if (!PlayerPrefsManager.SerwerRangi().takSerwer)
            return;
        PlayerPrefs.Save();
    }
    public static void WlaczSpolkiIZapiszUlepszenia()
    {
        PlayerPrefsManager.SerwerSpolki().takSerwer = true;
        PlayerPrefsManager.ZapiszUlepszenia();
    }
    /// <summary>
    /// A first lookup made from here starts the flag false.
    /// </summary>
    public static PlayerPrefsManager SerwerEkwipunku()
    {
        if (!PlayerPrefsManager.instance)
        {
            PlayerPrefsManager.instance = FindObjectOfType(typeof(PlayerPrefsManager)) as PlayerPrefsManager;
            if (!PlayerPrefsManager.instance)
                Debug.LogError(" ");
            else
                PlayerPrefsManager.instance.takSerwer = false;
        }
        return PlayerPrefsManager.instance;
    }
    public static void WylaczParking()
    {
        PlayerPrefsManager.SerwerParkingu().takSerwer = false;
    }
    public static void WlaczPracownikow()
    {
        PlayerPrefsManager.SerwerPracownikow().takSerwer = true;
    }
    /// <summary>
    /// A first lookup made from here starts the flag false.
    /// </summary>
    public static PlayerPrefsManager SerwerDanych()
    {
        if (!PlayerPrefsManager.instance)
        {
            PlayerPrefsManager.instance = FindObjectOfType(typeof(PlayerPrefsManager)) as PlayerPrefsManager;
            if (!PlayerPrefsManager.instance)
                Debug.LogError("Encountered error while prefetching unmerged data.");
            else
                PlayerPrefsManager.instance.takSerwer = false;
        }
        return PlayerPrefsManager.instance;
    }
    /// <summary>
    /// If the first lookup happens here, SerwerParkingu starts the flag false, so this returns
    /// without writing until the flag is enabled.
    /// </summary>
    public static void ZapiszParking()
    {
        if (!PlayerPrefsManager.SerwerParkingu().takSerwer)
            return;
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Clears the flag, then calls ZapiszWDebug, which reads the same flag and returns without
    /// saving.
    /// </summary>
    public static void WylaczUlepszeniaIZapiszDebug()
    {
        PlayerPrefsManager.SerwerUlepszen().takSerwer = false;
        PlayerPrefsManager.ZapiszWDebug();
    }
    /// <summary>
    /// Enables saving through the serwer property, then calls Save. Save re-reads the flag it just
    /// set, so PlayerPrefs is written.
    /// </summary>
    public static void EnableSaving()
    {
        PlayerPrefsManager.serwer.takSerwer = true;
        PlayerPrefsManager.Save();
    }
    /// <summary>
    /// Turns off every gated save, since the flag is shared.
    /// </summary>
    public static void WylaczNick()
    {
        PlayerPrefsManager.SerwerNicku().takSerwer = false;
    }
    /// <summary>
    /// Clears the flag, so the following ZapiszUlepszenia returns without writing.
    /// </summary>
    public static void WylaczPocztaIZapiszUlepszenia()
    {
        PlayerPrefsManager.SerwerPoczty().takSerwer = false;
        PlayerPrefsManager.ZapiszUlepszenia();
    }
    public static void WlaczZadania()
    {
        PlayerPrefsManager.SerwerZadan().takSerwer = true;
    }
    /// <summary>
    /// Clears the flag before calling Save, so Save sees false and writes nothing.
    /// </summary>
    public static void WylaczPracownikowIZapisz()
    {
        PlayerPrefsManager.SerwerPracownikow().takSerwer = false;
        PlayerPrefsManager.Save();
    }
    /// <summary>
    /// A first lookup made from here starts the flag true.
    /// </summary>
    public static PlayerPrefsManager SerwerCofania()
    {
        if (!PlayerPrefsManager.instance)
        {
            PlayerPrefsManager.instance = FindObjectOfType(typeof(PlayerPrefsManager)) as PlayerPrefsManager;
            if (!PlayerPrefsManager.instance)
                Debug.LogError("backWalk");
            else
                PlayerPrefsManager.instance.takSerwer = true;
        }
        return PlayerPrefsManager.instance;
    }
    /// <summary>
    /// Clears the flag, so the following ZapiszTak returns early.
    /// </summary>
    public static void WylaczPoziomIZapiszTak()
    {
        PlayerPrefsManager.SerwerPoziomu().takSerwer = false;
        PlayerPrefsManager.ZapiszTak();
    }
    /// <summary>
    /// Sets the flag true, so the following ZapiszTak writes to disk.
    /// </summary>
    public static void WlaczGlownyIZapiszTak()
    {
        PlayerPrefsManager.SerwerGlowny().takSerwer = true;
        PlayerPrefsManager.ZapiszTak();
    }
    public static void WylaczSpolkiIZapiszEkwipunek()
    {
        PlayerPrefsManager.SerwerSpolki().takSerwer = false;
        PlayerPrefsManager.ZapiszEkwipunek();
    }
    public static void WlaczParking()
    {
        PlayerPrefsManager.SerwerParkingu().takSerwer = true;
    }
    /// <summary>
    /// Writes when the flag is true. If this call does the first lookup, SerwerZadan starts the
    /// flag true.
    /// </summary>
    public static void ZapiszZadania()
    {
        if (!PlayerPrefsManager.SerwerZadan().takSerwer)
            return;
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Stops every gated save until some Wlacz, Aktywuj or Enable method sets the flag again. Data
    /// already written is left as it is.
    /// </summary>
    public static void DisableSaving()
    {
        PlayerPrefsManager.serwer.takSerwer = false;
    }
    /// <summary>
    /// If the first lookup happens here, SerwerNicku starts the flag false and this returns without
    /// writing.
    /// </summary>
    public static void ZapiszNick()
    {
        if (!PlayerPrefsManager.SerwerNicku().takSerwer)
            return;
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Sets the flag true, then calls ZapiszSerwer, which reads it through SerwerGlowny and writes.
    /// </summary>
    public static void WlaczGlownyIZapiszSerwer()
    {
        PlayerPrefsManager.SerwerGlowny().takSerwer = true;
        PlayerPrefsManager.ZapiszSerwer();
    }
    public static void WlaczDane()
    {
        PlayerPrefsManager.SerwerDanych().takSerwer = true;
    }
    /// <summary>
    /// Clears the flag, so the following ZapiszRangi returns early.
    /// </summary>
    public static void WylaczBadaniaIZapiszRangi()
    {
        PlayerPrefsManager.SerwerBadan().takSerwer = false;
        PlayerPrefsManager.ZapiszRangi();
    }
    /// <summary>
    /// Clears the flag, so the following ZapiszNatychmiast returns early.
    /// </summary>
    public static void WylaczRangiIZapiszNatychmiast()
    {
        PlayerPrefsManager.SerwerRangi().takSerwer = false;
        PlayerPrefsManager.ZapiszNatychmiast();
    }
    /// <summary>
    /// If the first lookup happens here, SerwerEkwipunku starts the flag false.
    /// </summary>
    public static void ZapiszEkwipunek()
    {
        if (!PlayerPrefsManager.SerwerEkwipunku().takSerwer)
            return;
        PlayerPrefs.Save();
    }
    /// <summary>
    /// A first lookup made from here starts the flag true.
    /// </summary>
    public static PlayerPrefsManager SerwerPoziomu()
    {
        if (!PlayerPrefsManager.instance)
        {
            PlayerPrefsManager.instance = FindObjectOfType(typeof(PlayerPrefsManager)) as PlayerPrefsManager;
            if (!PlayerPrefsManager.instance)
                Debug.LogError("level: ");
            else
                PlayerPrefsManager.instance.takSerwer = true;
        }
        return PlayerPrefsManager.instance;
    }
    public static void WylaczPoziom()
    {
        PlayerPrefsManager.SerwerPoziomu().takSerwer = false;
    }
    /// <summary>
    /// Has the same gate as ZapiszRangi, through SerwerRangi, so the two behave the same.
    /// </summary>
    public static void ZapiszPrezesa()
    {
        if (!PlayerPrefsManager.SerwerRangi().takSerwer)
            return;
        PlayerPrefs.Save();
    }
    public static void ZapiszBadania()
    {
        if (!PlayerPrefsManager.SerwerBadan().takSerwer)
            return;
        PlayerPrefs.Save();
    }
    /// <summary>
    /// If the first lookup happens here, SerwerPoczty starts the flag false.
    /// </summary>
    public static void ZapiszPoczte()
    {
        if (!PlayerPrefsManager.SerwerPoczty().takSerwer)
            return;
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Same steps and effect as WlaczDaneIZapiszNatychmiast: it enables the flag, then calls
    /// ZapiszNatychmiast, which writes.
    /// </summary>
    public static void WlaczDaneIZapiszTak()
    {
        PlayerPrefsManager.SerwerDanych().takSerwer = true;
        PlayerPrefsManager.ZapiszNatychmiast();
    }
    public static void WylaczZadania()
    {
        PlayerPrefsManager.SerwerZadan().takSerwer = false;
    }
    /// <summary>
    /// If the first lookup happens here, SerwerGlowny starts the flag true, so the save goes ahead.
    /// </summary>
    public static void ZapiszGlowny()
    {
        if (!PlayerPrefsManager.SerwerGlowny().takSerwer)
            return;
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Same gate and body as ZapiszNatychmiast, both through SerwerTak. If either does the first
    /// lookup, the flag starts false.
    /// </summary>
    public static void ZapiszTak()
    {
        if (!PlayerPrefsManager.SerwerTak().takSerwer)
            return;
        PlayerPrefs.Save();
    }
    public static void WlaczDebug()
    {
        PlayerPrefsManager.SerwerDebug().takSerwer = true;
    }
    /// <summary>
    /// A first lookup made from here starts the flag false.
    /// </summary>
    public static PlayerPrefsManager SerwerTak()
    {
        if (!PlayerPrefsManager.instance)
        {
            PlayerPrefsManager.instance = FindObjectOfType(typeof(PlayerPrefsManager)) as PlayerPrefsManager;
            if (!PlayerPrefsManager.instance)
                Debug.LogError("Natychmiastowe otrzymanie /1/");
            else
                PlayerPrefsManager.instance.takSerwer = false;
        }
        return PlayerPrefsManager.instance;
    }
    public static void WylaczTak()
    {
        PlayerPrefsManager.SerwerTak().takSerwer = false;
    }
    /// <summary>
    /// If the first lookup happens here, SerwerStanu starts the flag true, so the save goes ahead.
    /// </summary>
    public static void ZapiszStan()
    {
        if (!PlayerPrefsManager.SerwerStanu().takSerwer)
            return;
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Same effect as WlaczDebug.
    /// </summary>
    public static void AktywujDebug()
    {
        PlayerPrefsManager.SerwerDebug().takSerwer = true;
    }
    public static void WlaczTak()
    {
        PlayerPrefsManager.SerwerTak().takSerwer = true;
    }
    /// <summary>
    /// Despite its name, this is another accessor returning the instance. A first lookup made from
    /// here starts the flag true.
    /// </summary>
    public static PlayerPrefsManager CzyJestSerwer()
    {
        if (!PlayerPrefsManager.instance)
        {
            PlayerPrefsManager.instance = FindObjectOfType(typeof(PlayerPrefsManager)) as PlayerPrefsManager;
            if (!PlayerPrefsManager.instance)
                Debug.LogError("tak");
            else
                PlayerPrefsManager.instance.takSerwer = true;
        }
        return PlayerPrefsManager.instance;
    }
    /// <summary>
    /// Clears the flag, so the following ZapiszPoziom returns early.
    /// </summary>
    public static void WylaczDebugIZapiszPoziom()
    {
        PlayerPrefsManager.SerwerDebug().takSerwer = false;
        PlayerPrefsManager.ZapiszPoziom();
    }
    public static void AktywujDane()
    {
        PlayerPrefsManager.SerwerDanych().takSerwer = true;
    }
    public static void ZapiszDebug()
    {
        if (!PlayerPrefsManager.SerwerDebug().takSerwer)
            return;
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Clears the flag through serwer, so the following ZapiszSpolki returns early.
    /// </summary>
    public static void WylaczZapisIZapiszSpolki()
    {
        PlayerPrefsManager.serwer.takSerwer = false;
        PlayerPrefsManager.ZapiszSpolki();
    }
    public static void WlaczCzyJest()
    {
        PlayerPrefsManager.CzyJestSerwer().takSerwer = true;
    }
    /// <summary>
    /// A first lookup made from here starts the flag false.
    /// </summary>
    public static PlayerPrefsManager SerwerParkingu()
    {
        if (!PlayerPrefsManager.instance)
        {
            PlayerPrefsManager.instance = FindObjectOfType(typeof(PlayerPrefsManager)) as PlayerPrefsManager;
            if (!PlayerPrefsManager.instance)
                Debug.LogError("Parking:upgradeCompleted");
            else
                PlayerPrefsManager.instance.takSerwer = false;
        }
        return PlayerPrefsManager.instance;
    }
    /// <summary>
    /// If the first lookup happens here, SerwerPoziomu starts the flag true.
    /// </summary>
    public static void ZapiszPoziom()
    {
        if (!PlayerPrefsManager.SerwerPoziomu().takSerwer)
            return;
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Clears the flag, so the following ZapiszRangi returns early.
    /// </summary>
    public static void WylaczQuestyIZapiszRangi()
    {
        PlayerPrefsManager.SerwerQuestow().takSerwer = false;
        PlayerPrefsManager.ZapiszRangi();
    }
    public static void WlaczZapis()
    {
        PlayerPrefsManager.serwer.takSerwer = true;
    }
    /// <summary>
    /// Has the same gate as ZapiszGlowny, both through SerwerGlowny.
    /// </summary>
    public static void ZapiszSerwer()
    {
        if (!PlayerPrefsManager.SerwerGlowny().takSerwer)
            return;
        PlayerPrefs.Save();
    }
    /// <summary>
    /// A first lookup made from here starts the flag true.
    /// </summary>
    public static PlayerPrefsManager SerwerUlepszen()
    {
        if (!PlayerPrefsManager.instance)
        {
            PlayerPrefsManager.instance = FindObjectOfType(typeof(PlayerPrefsManager)) as PlayerPrefsManager;
            if (!PlayerPrefsManager.instance)
                Debug.LogError("Kliknij x power upów");
            else
                PlayerPrefsManager.instance.takSerwer = true;
        }
        return PlayerPrefsManager.instance;
    }
    /// <summary>
    /// Clears the flag, so the following ZapiszPoczte returns early.
    /// </summary>
    public static void WylaczDaneIZapiszPoczte()
    {
        PlayerPrefsManager.SerwerDanych().takSerwer = false;
        PlayerPrefsManager.ZapiszPoczte();
    }
    /// <summary>
    /// The base gated save, reached through the serwer property. If this does the first lookup, the
    /// flag starts false and nothing is written until it is enabled.
    /// </summary>
    public static void Save()
    {
        if (!PlayerPrefsManager.serwer.takSerwer)
            return;
        PlayerPrefs.Save();
    }
    public static void WylaczCofanie()
    {
        PlayerPrefsManager.SerwerCofania().takSerwer = false;
    }
    /// <summary>
    /// Sets the flag true, so the following ZapiszPoziom writes.
    /// </summary>
    public static void WlaczSpolkiIZapiszPoziom()
    {
        PlayerPrefsManager.SerwerSpolki().takSerwer = true;
        PlayerPrefsManager.ZapiszPoziom();
    }
    /// <summary>
    /// If the first lookup happens here, SerwerUlepszen starts the flag true.
    /// </summary>
    public static void ZapiszUlepszenia()
    {
        if (!PlayerPrefsManager.SerwerUlepszen().takSerwer)
            return;
        PlayerPrefs.Save();
    }
    /// <summary>
    /// A first lookup made from here starts the flag false.
    /// </summary>
    public static PlayerPrefsManager SerwerPracownikow()
    {
        if (!PlayerPrefsManager.instance)
        {
            PlayerPrefsManager.instance = FindObjectOfType(typeof(PlayerPrefsManager)) as PlayerPrefsManager;
            if (!PlayerPrefsManager.instance)
                Debug.LogError("Posiadaj 15 pracowników");
            else
                PlayerPrefsManager.instance.takSerwer = false;
        }
        return PlayerPrefsManager.instance;
    }
    /// <summary>
    /// Clears the flag, so the following ZapiszPoziom returns early.
    /// </summary>
    public static void WylaczZadaniaIZapiszPoziom()
    {
        PlayerPrefsManager.SerwerZadan().takSerwer = false;
        PlayerPrefsManager.ZapiszPoziom();
    }
    /// <summary>
    /// A first lookup made from here starts the flag true.
    /// </summary>
    public static PlayerPrefsManager SerwerStanu()
    {
        if (!PlayerPrefsManager.instance)
        {
            PlayerPrefsManager.instance = FindObjectOfType(typeof(PlayerPrefsManager)) as PlayerPrefsManager;
            if (!PlayerPrefsManager.instance)
                Debug.LogError("</stan>");
            else
                PlayerPrefsManager.instance.takSerwer = true;
        }
        return PlayerPrefsManager.instance;
    }
    public static void DezaktywujPracownikow()
    {
        PlayerPrefsManager.SerwerPracownikow().takSerwer = false;
    }
    /// <summary>
    /// Sets the flag true through serwer, then calls ZapiszNatychmiast, which reads it through
    /// SerwerTak and writes.
    /// </summary>
    public static void WlaczZapisIZapiszNatychmiast()
    {
        PlayerPrefsManager.serwer.takSerwer = true;
        PlayerPrefsManager.ZapiszNatychmiast();
    }
    /// <summary>
    /// A first lookup made from here starts the flag true.
    /// </summary>
    public static PlayerPrefsManager SerwerSpolki()
    {
        if (!PlayerPrefsManager.instance)
        {
            PlayerPrefsManager.instance = FindObjectOfType(typeof(PlayerPrefsManager)) as PlayerPrefsManager;
            if (!PlayerPrefsManager.instance)
                Debug.LogError("ZmienUlepszenie.php?spolka=");
            else
                PlayerPrefsManager.instance.takSerwer = true;
        }
        return PlayerPrefsManager.instance;
    }
    /// <summary>
    /// A first lookup made from here starts the flag false.
    /// </summary>
    public static PlayerPrefsManager SerwerRangi()
    {
        if (!PlayerPrefsManager.instance)
        {
            PlayerPrefsManager.instance = FindObjectOfType(typeof(PlayerPrefsManager)) as PlayerPrefsManager;
            if (!PlayerPrefsManager.instance)
                Debug.LogError("&ranga=Prezes");
            else
                PlayerPrefsManager.instance.takSerwer = false;
        }
        return PlayerPrefsManager.instance;
    }
    /// <summary>
    /// A first lookup made from here starts the flag false.
    /// </summary>
    public static PlayerPrefsManager SerwerNicku()
    {
        if (!PlayerPrefsManager.instance)
        {
            PlayerPrefsManager.instance = FindObjectOfType(typeof(PlayerPrefsManager)) as PlayerPrefsManager;
            if (!PlayerPrefsManager.instance)
                Debug.LogError("Nick");
            else
                PlayerPrefsManager.instance.takSerwer = false;
        }
        return PlayerPrefsManager.instance;
    }
    public static void WlaczPoczte()
    {
        PlayerPrefsManager.SerwerPoczty().takSerwer = true;
    }
    /// <summary>
    /// Clears the flag, so the following ZapiszGlowny returns early.
    /// </summary>
    public static void WylaczDebugIZapiszGlowny()
    {
        PlayerPrefsManager.SerwerDebug().takSerwer = false;
        PlayerPrefsManager.ZapiszGlowny();
    }
    /// <summary>
    /// Sets the flag true, so the following ZapiszWDebug writes.
    /// </summary>
    public static void WlaczCzyJestIZapiszDebug()
    {
        PlayerPrefsManager.CzyJestSerwer().takSerwer = true;
        PlayerPrefsManager.ZapiszWDebug();
    }
    public static void ZapiszNatychmiast()
    {
        if (!PlayerPrefsManager.SerwerTak().takSerwer)
            return;
        PlayerPrefs.Save();
    }
    public static void WylaczSpolki()
    {
        PlayerPrefsManager.SerwerSpolki().takSerwer = false;
    }
    /// <summary>
    /// A first lookup made from here starts the flag true.
    /// </summary>
    public static PlayerPrefsManager SerwerBadan()
    {
        if (!PlayerPrefsManager.instance)
        {
            PlayerPrefsManager.instance = FindObjectOfType(typeof(PlayerPrefsManager)) as PlayerPrefsManager;
            if (!PlayerPrefsManager.instance)
                Debug.LogError("-KoniecBadania");
            else
                PlayerPrefsManager.instance.takSerwer = true;
        }
        return PlayerPrefsManager.instance;
    }
    public static void WlaczRangi()
    {
        PlayerPrefsManager.SerwerRangi().takSerwer = true;
    }
    public static void DezaktywujZadania()
    {
        PlayerPrefsManager.SerwerZadan().takSerwer = false;
    }
    /// <summary>
    /// Sets the flag true, so the following ZapiszRangi writes.
    /// </summary>
    public static void WlaczNickIZapiszRangi()
    {
        PlayerPrefsManager.SerwerNicku().takSerwer = true;
        PlayerPrefsManager.ZapiszRangi();
    }
    /// <summary>
    /// Property form of the accessor, used by EnableSaving, DisableSaving, Save and the Zapis
    /// toggles. A first lookup made from here starts the flag false.
    /// </summary>
    public static PlayerPrefsManager serwer
    {
        get
        {
            if (!PlayerPrefsManager.instance)
            {
                PlayerPrefsManager.instance = FindObjectOfType(typeof(PlayerPrefsManager)) as PlayerPrefsManager;
                if (!PlayerPrefsManager.instance)
                    Debug.LogError("There needs to be one active PlayerPrefsManager script on a GameObject in your scene.");
                else
                    PlayerPrefsManager.instance.takSerwer = false;
            }
            return PlayerPrefsManager.instance;
        }
    }
    /// <summary>
    /// A first lookup made from here starts the flag true.
    /// </summary>
    public static PlayerPrefsManager SerwerGlowny()
    {
        if (!PlayerPrefsManager.instance)
        {
            PlayerPrefsManager.instance = FindObjectOfType(typeof(PlayerPrefsManager)) as PlayerPrefsManager;
            if (!PlayerPrefsManager.instance)
                Debug.LogError(":");
            else
                PlayerPrefsManager.instance.takSerwer = true;
        }
        return PlayerPrefsManager.instance;
    }
    /// <summary>
    /// Same gate and body as ZapiszDebug, both through SerwerDebug.
    /// </summary>
    public static void ZapiszWDebug()
    {
        if (!PlayerPrefsManager.SerwerDebug().takSerwer)
            return;
        PlayerPrefs.Save();
    }
}
