/*
 * Plays the game's background music and short sound effects through native Android audio plugins,
 * with a Unity AudioSource fallback in the Windows editor. Awake sets up one persistent instance
 * that loads the music track and fills dzwieki with effect ids, so every Play method must run
 * after that setup. Each Play method checks the sound option on Opcje.Instancja and plays one
 * preloaded effect by its slot in dzwieki. In the editor it also loads the same file from
 * Resources and plays it through efektDzwiekowy. The music starts from the load callback, not from
 * Awake.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to run Awake; later copies destroy themselves, so callers reach
    /// the one surviving manager through this field.
    /// </summary>
    public static SoundManager instance;

    /// <summary>
    /// Used only on the editor path: PlaySingle plays clips on it, so it must be assigned whenever
    /// the game runs in the Windows editor.
    /// </summary>
    public AudioSource efektDzwiekowy;

    /// <summary>
    /// Holds the id returned by ANAMusic.load for the music track; Wyjscie later passes the same id
    /// to ANAMusic.release.
    /// </summary>
    public int muzyka;

    /// <summary>
    /// Effect ids indexed by file number. Slot 0 holds a filler 0, so slot i is Sounds/i.mp3 for i
    /// from 1 to 29, and slot 30 is the powerup file, 31 entries in all.
    /// </summary>
    private System.Collections.Generic.List<int> dzwieki;

    /// <summary>
    /// Set once in Awake: true unless the stored wylaczonaMuzyka preference equals tak.
    /// </summary>
    private bool grajDzwieki;

    public GameObject prefabEfektu;

    public bool wlaczonaMuzyka = true;

    /// <summary>
    /// Passed twice, as the two arguments right after the sound id, in every
    /// AndroidNativeAudio.play call, so changing it changes every effect at once.
    /// </summary>
    private float Zwiekszenie = 0.25f;

    private void Awake()
    {
        // A second manager arriving with a new scene finds instance already set and destroys its
        // own GameObject, which keeps the sounds already loaded by the first.
        if (instance != null)
        {
            if (instance != this)
            {
                // Only the GameObject is destroyed. Awake then returns without loading anything,
                // so the duplicate never touches the shared sound ids.
                Destroy(this.gameObject);
            }
        }
        else
        {
            instance = this;
            // Compares against the literal tak; any other stored value leaves grajDzwieki true.
            grajDzwieki = PlayerPrefs.GetString("wylaczonaMuzyka", string.Empty) != "tak";
            // Keeps the manager and its loaded audio alive across scene loads, so the loading
            // below happens once per run.
            DontDestroyOnLoad(this.gameObject);
            // Playback does not start here; ANAMusic calls ZaladowanoDzwiek with the id once
            // loading finishes.
            muzyka = ANAMusic.load("Sounds/Muzyka.mp3", false, true, ZaladowanoDzwiek, false);
            AndroidNativeAudio.makePool(29);
            dzwieki = new System.Collections.Generic.List<int>();
            // The filler at index 0 makes each list index match its file name: the loop step with
            // i = 4 loads Sounds/4.mp3 into dzwieki[4].
            dzwieki.Add(0);
            for (int i = 1; i <= 29; i++)
            {
                dzwieki.Add(AndroidNativeAudio.load("Sounds/" + i.ToString() + ".mp3", false, null));
            }
            // Appended after the loop, so the powerup sound lands at index 30, the slot
            // PlayPowerUp uses.
            dzwieki.Add(AndroidNativeAudio.load("Sounds/powerup.mp3", false, null));
        }
    }

    #region Central panel and work place

    /// <summary>
    /// Plays slot 4. In the editor, the native call and the Resources clip named 4 both run,
    /// because the platform check comes after the native play.
    /// </summary>
    public void PlayButtonPressed()
    {
        // Effects are gated by the options flag on Opcje, not by grajDzwieki, so this throws if
        // Opcje.Instancja is not yet set.
        if (!Opcje.Instancja.DzwiekWlaczony) return;
        AndroidNativeAudio.play(dzwieki[4], Zwiekszenie, Zwiekszenie, 1, 0, 1f);
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            PlaySingle(loadClip("4"));
        }
    }

    /// <summary>
    /// AnimacjaOkien.B must be set even when sounds are off, since its animator is touched before
    /// the option check.
    /// </summary>
    public void PlayPanelClosed()
    {
        // Re-enables the window animator before the sound check, so it comes back with sounds off.
        AnimacjaOkien.B.animator.enabled = true;
        if (!Opcje.Instancja.DzwiekWlaczony) return;
        AndroidNativeAudio.play(dzwieki[3], Zwiekszenie, Zwiekszenie, 1, 0, 1f);
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            PlaySingle(loadClip("3"));
        }
    }

    /// <summary>
    /// Slot 14. Every Play method below follows this same pattern: option check, native play by
    /// slot, then an editor clip whose name matches the slot number.
    /// </summary>
    public void PlayDisabledButtonPressed()
    {
        if (!Opcje.Instancja.DzwiekWlaczony) return;
        AndroidNativeAudio.play(dzwieki[14], Zwiekszenie, Zwiekszenie, 1, 0, 1f);
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            PlaySingle(loadClip("14"));
        }
    }

    public void PlayNewMail()
    {
        if (!Opcje.Instancja.DzwiekWlaczony) return;
        AndroidNativeAudio.play(dzwieki[15], Zwiekszenie, Zwiekszenie, 1, 0, 1f);
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            PlaySingle(loadClip("15"));
        }
    }

    public void PlayStandBuildingStarted()
    {
        if (!Opcje.Instancja.DzwiekWlaczony) return;
        AndroidNativeAudio.play(dzwieki[8], Zwiekszenie, Zwiekszenie, 1, 0, 1f);
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            PlaySingle(loadClip("8"));
        }
    }

    public void PlayProductionLineCompleted()
    {
        if (!Opcje.Instancja.DzwiekWlaczony) return;
        AndroidNativeAudio.play(dzwieki[10], Zwiekszenie, Zwiekszenie, 1, 0, 1f);
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            PlaySingle(loadClip("10"));
        }
    }

    public void PlayBuildingUpgradeFinished()
    {
        if (!Opcje.Instancja.DzwiekWlaczony) return;
        AndroidNativeAudio.play(dzwieki[9], Zwiekszenie, Zwiekszenie, 1, 0, 1f);
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            PlaySingle(loadClip("9"));
        }
    }

    public void PlayOfflineIncomeCounting()
    {
        if (!Opcje.Instancja.DzwiekWlaczony) return;
        AndroidNativeAudio.play(dzwieki[7], Zwiekszenie, Zwiekszenie, 1, 0, 1f);
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            PlaySingle(loadClip("7"));
        }
    }

    public void PlayFansBattleResults()
    {
        if (!Opcje.Instancja.DzwiekWlaczony) return;
        AndroidNativeAudio.play(dzwieki[27], Zwiekszenie, Zwiekszenie, 1, 0, 1f);
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            PlaySingle(loadClip("27"));
        }
    }

    public void PlayCarUpgradeBought()
    {
        if (!Opcje.Instancja.DzwiekWlaczony) return;
        AndroidNativeAudio.play(dzwieki[23], Zwiekszenie, Zwiekszenie, 1, 0, 1f);
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            PlaySingle(loadClip("23"));
        }
    }

    public void PlayAchievementTaken()
    {
        if (!Opcje.Instancja.DzwiekWlaczony) return;
        AndroidNativeAudio.play(dzwieki[26], Zwiekszenie, Zwiekszenie, 1, 0, 1f);
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            PlaySingle(loadClip("26"));
        }
    }
    #endregion

    #region Merchant panel
    /// <summary>
    /// Slot 29 is the last of the numbered files loaded by the loop in Awake.
    /// </summary>
    public void PlayMerchant()
    {
        if (!Opcje.Instancja.DzwiekWlaczony) return;
        AndroidNativeAudio.play(dzwieki[29], Zwiekszenie, Zwiekszenie, 1, 0, 1f);
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            PlaySingle(loadClip("29"));
        }
    }
    #endregion

    #region Goods panel
    public void PlayMaterialSold()
    {
        if (!Opcje.Instancja.DzwiekWlaczony) return;
        AndroidNativeAudio.play(dzwieki[12], Zwiekszenie, Zwiekszenie, 1, 0, 1f);
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            PlaySingle(loadClip("12"));
        }
    }
    #endregion

    #region Car panel
    public void PlayCarSold()
    {
        if (!Opcje.Instancja.DzwiekWlaczony) return;
        AndroidNativeAudio.play(dzwieki[5], Zwiekszenie, Zwiekszenie, 1, 0, 1f);
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            PlaySingle(loadClip("5"));
        }
    }
    #endregion

    #region Bankruptcy panel
    public void PlayBankrupt()
    {
        if (!Opcje.Instancja.DzwiekWlaczony) return;
        AndroidNativeAudio.play(dzwieki[28], Zwiekszenie, Zwiekszenie, 1, 0, 1f);
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            PlaySingle(loadClip("28"));
        }
    }
    #endregion

    #region Prestige panel
    public void PlayPrestigeOffer()
    {
        if (!Opcje.Instancja.DzwiekWlaczony) return;
        AndroidNativeAudio.play(dzwieki[1], Zwiekszenie, Zwiekszenie, 1, 0, 1f);
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            PlaySingle(loadClip("1"));
        }
    }

    public void PlayPrestigeAccepted()
    {
        if (!Opcje.Instancja.DzwiekWlaczony) return;
        AndroidNativeAudio.play(dzwieki[2], Zwiekszenie, Zwiekszenie, 1, 0, 1f);
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            PlaySingle(loadClip("2"));
        }
    }
    #endregion

    #region Powerups
    /// <summary>
    /// The analytics event is sent before the sound check, so it is recorded even with sounds off,
    /// but only when WybudowanoOstatnieStanowisko returns true.
    /// </summary>
    public void PlayPowerUp()
    {
        if (FunkcjeUnityAnalytics.Instance.WybudowanoOstatnieStanowisko())
        {
            Analytics.CustomEvent("Powerup");
        }
        if (!Opcje.Instancja.DzwiekWlaczony) return;
        // Index 30 is the powerup file appended after the numbered ones. Its editor clip is loaded
        // by the name powerup, not by a number.
        AndroidNativeAudio.play(dzwieki[30], Zwiekszenie, Zwiekszenie, 1, 0, 1f);
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            PlaySingle(loadClip("powerup"));
        }
    }

    public void PlayGnomePowerup()
    {
        if (!Opcje.Instancja.DzwiekWlaczony) return;
        AndroidNativeAudio.play(dzwieki[11], Zwiekszenie, Zwiekszenie, 1, 0, 1f);
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            PlaySingle(loadClip("11"));
        }
    }

    public void PlayPlanePowerup()
    {
        if (!Opcje.Instancja.DzwiekWlaczony) return;
        AndroidNativeAudio.play(dzwieki[6], Zwiekszenie, Zwiekszenie, 1, 0, 1f);
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            PlaySingle(loadClip("6"));
        }
    }
    #endregion

    #region Company panel
    /// <summary>
    /// Slot 17. The company-panel sounds use slots 13, 16 to 22, 24 and 25 in no fixed order, so
    /// check the slot and the editor name together when changing one.
    /// </summary>
    public void PlayCompanyTaskError()
    {
        if (!Opcje.Instancja.DzwiekWlaczony) return;
        AndroidNativeAudio.play(dzwieki[17], Zwiekszenie, Zwiekszenie, 1, 0, 1f);
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            PlaySingle(loadClip("17"));
        }
    }

    public void PlayMaterialBought()
    {
        if (!Opcje.Instancja.DzwiekWlaczony) return;
        AndroidNativeAudio.play(dzwieki[18], Zwiekszenie, Zwiekszenie, 1, 0, 1f);
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            PlaySingle(loadClip("18"));
        }
    }

    public void PlayPlainTaskFailed()
    {
        if (!Opcje.Instancja.DzwiekWlaczony) return;
        AndroidNativeAudio.play(dzwieki[25], Zwiekszenie, Zwiekszenie, 1, 0, 1f);
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            PlaySingle(loadClip("25"));
        }
    }

    public void PlayPlainTaskCompleted()
    {
        if (!Opcje.Instancja.DzwiekWlaczony) return;
        AndroidNativeAudio.play(dzwieki[24], Zwiekszenie, Zwiekszenie, 1, 0, 1f);
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            PlaySingle(loadClip("24"));
        }
    }

    public void PlayLastSecondsOfCompanyTask()
    {
        if (!Opcje.Instancja.DzwiekWlaczony) return;
        AndroidNativeAudio.play(dzwieki[13], Zwiekszenie, Zwiekszenie, 1, 0, 1f);
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            PlaySingle(loadClip("13"));
        }
    }

    public void PlayCompanyTaskTimeIsOut()
    {
        if (!Opcje.Instancja.DzwiekWlaczony) return;
        AndroidNativeAudio.play(dzwieki[19], Zwiekszenie, Zwiekszenie, 1, 0, 1f);
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            PlaySingle(loadClip("19"));
        }
    }

    public void PlayDismissCompany()
    {
        if (!Opcje.Instancja.DzwiekWlaczony) return;
        AndroidNativeAudio.play(dzwieki[20], Zwiekszenie, Zwiekszenie, 1, 0, 1f);
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            PlaySingle(loadClip("20"));
        }
    }

    public void PlayLeaveCompany()
    {
        if (!Opcje.Instancja.DzwiekWlaczony) return;
        AndroidNativeAudio.play(dzwieki[21], Zwiekszenie, Zwiekszenie, 1, 0, 1f);
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            PlaySingle(loadClip("21"));
        }
    }

    public void PlayKickedOutFromCompany()
    {
        if (!Opcje.Instancja.DzwiekWlaczony) return;
        AndroidNativeAudio.play(dzwieki[22], Zwiekszenie, Zwiekszenie, 1, 0, 1f);
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            PlaySingle(loadClip("22"));
        }
    }

    public void PlayNewChatMessage()
    {
        if (!Opcje.Instancja.DzwiekWlaczony) return;
        AndroidNativeAudio.play(dzwieki[16], Zwiekszenie, Zwiekszenie, 1, 0, 1f);
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            PlaySingle(loadClip("16"));
        }
    }
    #endregion

    /// <summary>
    /// Receives the music id from ANAMusic.load in Awake. It reads the wylaczonaMuzyka preference
    /// again when loading finishes, and only when that value is not tak does it turn on looping and
    /// start playback. With music switched off, the track stays loaded but silent.
    /// </summary>
    private void ZaladowanoDzwiek(int id)
    {
        if(PlayerPrefs.GetString("wylaczonaMuzyka") != "tak")
        {
            ANAMusic.setLooping(id, true);
            ANAMusic.play(id);
        }
    }

    /// <summary>
    /// Frees the track loaded in Awake by passing its stored id to ANAMusic.release.
    /// </summary>
    void Wyjscie()
    {
        ANAMusic.release(muzyka);
    }

    /// <summary>
    /// Editor fallback: PlayOneShot lets clips overlap on the single efektDzwiekowy source instead
    /// of cutting each other off.
    /// </summary>
    public void PlaySingle(AudioClip clip)
    {
        efektDzwiekowy.PlayOneShot(clip);
    }

    /// <summary>
    /// Builds a Resources path without an extension, so the name 15 loads Sounds/15. Resources.Load
    /// returns null when no clip exists at that path.
    /// </summary>
    private AudioClip loadClip(string name)
    {
        return Resources.Load<AudioClip>("Sounds/" + name);
    }
}
