using UnityEngine;
using UnityEngine.Analytics;

/// <summary>
/// Every public handler here is a UI button target and follows the same steps: lock check, sound,
/// game-state call, panel visibility, window animation. Renaming a handler breaks any button that
/// points to it by name, because button bindings in the scene store the method name as a string.
/// </summary>
public class FinalStandCongratsPanel : MonoBehaviour 
{
    // The obfuscator's decoys (handlers of other games; their members exist nowhere and nothing calls them) stay out of the build.
#if BB_OBFUSCATOR_DECOYS
	public void SterujNieZezwalajInfoYes()
    {
        // While the game is locked, this return comes before the sound and the state call. A
        // locked click therefore has no audible or state effect. Keep new steps below this check
        // so that stays true.
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayButtonClick();
        GameDataStore.instance.ProductionLineBuilt();
        gameObject.SetActive(false);
        // GetChild(1) depends on the order of children in the panel hierarchy. Reordering children
        // silently animates a different window, and a panel with fewer than two children throws
        // here. The coroutine belongs to this MonoBehaviour, so it stops when this object is
        // disabled or destroyed.
        StartCoroutine(AnimacjaOkien.B.OknoOdwrotnie(gameObject.transform.GetChild(1).GetComponent<RectTransform>(), false));
    }

	public void ExitAppNo()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayProductionLineCompleted();
        GameDataStore.instance.CheckProductionLine();
        gameObject.SetActive(false);
        // The bool passed to the animation is forwarded unchanged, and its meaning is defined
        // inside AnimacjaOkien. Handlers differ only in this flag, the child index, the sound and
        // the state call, so copying one handler to make another means checking all four.
        StartCoroutine(AnimacjaOkien.B.OknoZamknij(gameObject.transform.GetChild(1).GetComponent<RectTransform>(), true));
    }

    public void AnonymousDataNo()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayButtonClick();
        GameDataStore.instance.ProductionLineBuilt();
        gameObject.SetActive(false);
        // Child 0 here and child 1 in other handlers are different windows under the same panel.
        // The index decides which RectTransform is animated.
        StartCoroutine(AnimacjaOkien.B.OknoPokaz(gameObject.transform.GetChild(0).GetComponent<RectTransform>(), false));
    }

	public void ExitAppYes()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayButtonClick();
        GameDataStore.instance.RefreshCounters();
        gameObject.SetActive(false);
        StartCoroutine(AnimacjaOkien.B.OknoZanikanie(gameObject.transform.GetChild(0).GetComponent<RectTransform>(), false));
    }

    public void File()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayProductionLineCompleted();
        GameDataStore.instance.CheckProductionLine();
        gameObject.SetActive(false);
        StartCoroutine(AnimacjaOkien.B.OknoPokaz(gameObject.transform.GetChild(0).GetComponent<RectTransform>(), true));
    }

	public void PowiekszSpolke()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayProductionLineCompleted();
        GameDataStore.instance.RefreshCounters();
        gameObject.SetActive(false);
        StartCoroutine(AnimacjaOkien.B.OknoOdwrotnie(gameObject.transform.GetChild(1).GetComponent<RectTransform>(), false));
    }

	public void ExitCompanyYes()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayProductionLineCompleted();
        GameDataStore.instance.ProductionLineBuilt();
        // This handler shows the panel instead of hiding it. Unlike the handlers that hide it,
        // this object stays active while the animation it starts is running.
        gameObject.SetActive(true);
        StartCoroutine(AnimacjaOkien.B.OknoZamknij(gameObject.transform.GetChild(0).GetComponent<RectTransform>(), false));
    }

    public void ChangeStatus2()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayButtonClick();
        GameDataStore.instance.UpdateFactoryState();
        gameObject.SetActive(false);
        StartCoroutine(AnimacjaOkien.B.OknoZamknij(gameObject.transform.GetChild(1).GetComponent<RectTransform>(), false));
    }

	public void PokazOknoSpolki()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayButtonClick();
        GameDataStore.instance.CheckProductionLine();
        gameObject.SetActive(true);
        StartCoroutine(AnimacjaOkien.B.Okno(gameObject.transform.GetChild(1).GetComponent<RectTransform>(), false));
    }

    public void OPYes()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayButtonClick();
        GameDataStore.instance.RefreshCounters();
        // Here the panel is made active before the animation starts, so the animated child is
        // visible for the whole animation.
        gameObject.SetActive(true);
        StartCoroutine(AnimacjaOkien.B.OknoPowieksz(gameObject.transform.GetChild(1).GetComponent<RectTransform>(), true));
    }

    public void SterujNieZezwalajNo()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayProductionLineCompleted();
        GameDataStore.instance.UpdateFactoryState();
        gameObject.SetActive(true);
        // OknoPojawienie is started on child 1 with the panel active. NieZezwalajInfo uses the
        // same animation on child 0.
        StartCoroutine(AnimacjaOkien.B.OknoPojawienie(gameObject.transform.GetChild(1).GetComponent<RectTransform>(), false));
    }

    public void NieZezwalajInfo()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayButtonClick();
        GameDataStore.instance.CheckProductionLine();
        gameObject.SetActive(true);
        StartCoroutine(AnimacjaOkien.B.OknoPojawienie(gameObject.transform.GetChild(0).GetComponent<RectTransform>(), false));
    }

	public void ExitCompanyNo()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayProductionLineCompleted();
        GameDataStore.instance.CheckProductionLine();
        gameObject.SetActive(true);
        StartCoroutine(AnimacjaOkien.B.OknoPowieksz(gameObject.transform.GetChild(0).GetComponent<RectTransform>(), true));
    }

	public void CancelCompanyNo()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayProductionLineCompleted();
        GameDataStore.instance.CheckProductionLine();
        gameObject.SetActive(false);
        StartCoroutine(AnimacjaOkien.B.OknoOdwrotnie(gameObject.transform.GetChild(0).GetComponent<RectTransform>(), false));
    }

	public void SaveGameNo()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayButtonClick();
        GameDataStore.instance.ProductionLineBuilt();
        gameObject.SetActive(false);
        StartCoroutine(AnimacjaOkien.B.OknoZanikanie(gameObject.transform.GetChild(1).GetComponent<RectTransform>(), false));
    }
#endif

    public void Show()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayProductionLineCompleted();
        GameDataStore.instance.ProductionLineBuilt();
        gameObject.SetActive(true);
        StartCoroutine(AnimacjaOkien.B.Okno(gameObject.transform.GetChild(1).GetComponent<RectTransform>(), false));
        // The analytics event fires only after the state update and the animation start, so a
        // click while locked never reports. The event name string is the key the analytics service
        // groups by, and changing it starts a new series.
        if (Opcje.Instancja.Jezyk() == SystemLanguage.English) Analytics.CustomEvent("Język angielski");
    }

#if BB_OBFUSCATOR_DECOYS
	public void opusc_spolke()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayButtonClick();
        GameDataStore.instance.ProductionLineBuilt();
        gameObject.SetActive(false);
        StartCoroutine(AnimacjaOkien.B.OknoZmniejsz(gameObject.transform.GetChild(0).GetComponent<RectTransform>(), true));
    }

	public void zaloz_spolke_tak()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayProductionLineCompleted();
        GameDataStore.instance.CheckProductionLine();
        gameObject.SetActive(true);
        // The panel is activated, then OknoPrzesun runs on child 1 with true. ShareYes uses the
        // same animation on child 0 with false.
        StartCoroutine(AnimacjaOkien.B.OknoPrzesun(gameObject.transform.GetChild(1).GetComponent<RectTransform>(), true));
    }

    public void ReviewYes()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayButtonClick();
        GameDataStore.instance.RefreshCounters();
        gameObject.SetActive(false);
        StartCoroutine(AnimacjaOkien.B.OknoZanikanie(gameObject.transform.GetChild(1).GetComponent<RectTransform>(), true));
    }

    public void ReviewNo()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayButtonClick();
        GameDataStore.instance.CheckProductionLine();
        gameObject.SetActive(true);
        StartCoroutine(AnimacjaOkien.B.OknoOdwrotnie(gameObject.transform.GetChild(0).GetComponent<RectTransform>(), true));
        // This check reads JezykWybrany, not Jezyk, and compares it with SystemLanguage.Unknown.
        // It matches only when that getter reports no recognised language.
        if (Opcje.Instancja.JezykWybrany() == SystemLanguage.Unknown) Analytics.CustomEvent("Stats");
    }

	public void BeDeputyNo()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayButtonClick();
        GameDataStore.instance.CheckProductionLine();
        gameObject.SetActive(false);
        StartCoroutine(AnimacjaOkien.B.OknoPokaz(gameObject.transform.GetChild(1).GetComponent<RectTransform>(), false));
    }

	public void BeCEOYes()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayProductionLineCompleted();
        GameDataStore.instance.ProductionLineBuilt();
        gameObject.SetActive(true);
        StartCoroutine(AnimacjaOkien.B.OknoZmniejsz(gameObject.transform.GetChild(0).GetComponent<RectTransform>(), true));
    }

    public void FeedChickensYes()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayButtonClick();
        GameDataStore.instance.CheckProductionLine();
        gameObject.SetActive(false);
        StartCoroutine(AnimacjaOkien.B.OknoPokaz(gameObject.transform.GetChild(0).GetComponent<RectTransform>(), false));
        // JezykSystemu, JezykWybrany, JezykZapisany, JezykDomyslny and Jezyk are separate Opcje
        // getters. Each handler's event depends on the specific getter it calls, so swapping one
        // for another changes which players send the event.
        if (Opcje.Instancja.JezykSystemu() == SystemLanguage.Chinese) Analytics.CustomEvent("Wybierz gracza...");
    }

    public void Booster125kti()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayButtonClick();
        GameDataStore.instance.UpdateFactoryState();
        gameObject.SetActive(false);
        // OknoWsun on child 1 is shared with PowiekszSpolkeYes and ChestResumeAudioNo, which
        // differ in the flag and the panel visibility.
        StartCoroutine(AnimacjaOkien.B.OknoWsun(gameObject.transform.GetChild(1).GetComponent<RectTransform>(), true));
    }

	public void CreateCarYes()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayButtonClick();
        GameDataStore.instance.UpdateFactoryState();
        gameObject.SetActive(false);
        // OknoWysun is used only by this handler, on child 0 with true.
        StartCoroutine(AnimacjaOkien.B.OknoWysun(gameObject.transform.GetChild(0).GetComponent<RectTransform>(), true));
    }

	public void CreateCarNo()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayButtonClick();
        GameDataStore.instance.UpdateFactoryState();
        gameObject.SetActive(true);
        // OknoObrot is shared with BeCEONo on the same child, and the two differ only in the flag
        // and the state call.
        StartCoroutine(AnimacjaOkien.B.OknoObrot(gameObject.transform.GetChild(0).GetComponent<RectTransform>(), true));
        // The event is sent only for SystemLanguage.Faroese from JezykSystemu. Players with any
        // other value go through the same sound, state and animation steps without sending it.
        if (Opcje.Instancja.JezykSystemu() == SystemLanguage.Faroese) Analytics.CustomEvent("ParkingCar:created");
    }

	public void BeCEONo()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayButtonClick();
        GameDataStore.instance.RefreshCounters();
        gameObject.SetActive(true);
        StartCoroutine(AnimacjaOkien.B.OknoObrot(gameObject.transform.GetChild(0).GetComponent<RectTransform>(), false));
    }

	public void BeDeputyYes()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayButtonClick();
        GameDataStore.instance.UpdateFactoryState();
        gameObject.SetActive(true);
        StartCoroutine(AnimacjaOkien.B.OknoPokaz(gameObject.transform.GetChild(1).GetComponent<RectTransform>(), true));
    }

    public void AnonymousDataYes()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayProductionLineCompleted();
        GameDataStore.instance.CheckProductionLine();
        gameObject.SetActive(false);
        StartCoroutine(AnimacjaOkien.B.OknoPowieksz(gameObject.transform.GetChild(1).GetComponent<RectTransform>(), false));
    }

	public void PowiekszSpolkeYes()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayButtonClick();
        GameDataStore.instance.ProductionLineBuilt();
        gameObject.SetActive(true);
        StartCoroutine(AnimacjaOkien.B.OknoWsun(gameObject.transform.GetChild(1).GetComponent<RectTransform>(), false));
    }

    public void FBYes()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayButtonClick();
        GameDataStore.instance.ProductionLineBuilt();
        gameObject.SetActive(false);
        StartCoroutine(AnimacjaOkien.B.OknoPrzesun(gameObject.transform.GetChild(0).GetComponent<RectTransform>(), false));
        // This event compares the value from JezykZapisany, which can differ from the value the
        // other getters return for the same player.
        if (Opcje.Instancja.JezykZapisany() == SystemLanguage.Russian) Analytics.CustomEvent("Entering internal callback for ");
    }

    public void MiniTutorial()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayProductionLineCompleted();
        GameDataStore.instance.ProductionLineBuilt();
        gameObject.SetActive(false);
        StartCoroutine(AnimacjaOkien.B.OknoPowieksz(gameObject.transform.GetChild(0).GetComponent<RectTransform>(), false));
    }

    public void NoviceYes()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayButtonClick();
        GameDataStore.instance.ProductionLineBuilt();
        gameObject.SetActive(false);
        StartCoroutine(AnimacjaOkien.B.OknoPrzesun(gameObject.transform.GetChild(0).GetComponent<RectTransform>(), false));
    }

    public void ChestResumeAudioYes()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayButtonClick();
        GameDataStore.instance.UpdateFactoryState();
        gameObject.SetActive(false);
        StartCoroutine(AnimacjaOkien.B.OknoZmniejsz(gameObject.transform.GetChild(1).GetComponent<RectTransform>(), true));
    }

    public void ZastePrezesaYes()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayProductionLineCompleted();
        GameDataStore.instance.RefreshCounters();
        gameObject.SetActive(false);
        StartCoroutine(AnimacjaOkien.B.OknoZmniejsz(gameObject.transform.GetChild(1).GetComponent<RectTransform>(), false));
    }

	public void CancelCompanyYes()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayProductionLineCompleted();
        GameDataStore.instance.CheckProductionLine();
        gameObject.SetActive(false);
        StartCoroutine(AnimacjaOkien.B.OknoZanikanie(gameObject.transform.GetChild(0).GetComponent<RectTransform>(), false));
    }

    public void FBNo()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayButtonClick();
        GameDataStore.instance.RefreshCounters();
        gameObject.SetActive(false);
        StartCoroutine(AnimacjaOkien.B.OknoPowieksz(gameObject.transform.GetChild(1).GetComponent<RectTransform>(), true));
        // The event name is the literal string shown, sent with no parameters.
        if (Opcje.Instancja.JezykWybrany() == SystemLanguage.ChineseTraditional) Analytics.CustomEvent("K");
    }

    public void PrezesYes()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayButtonClick();
        GameDataStore.instance.ProductionLineBuilt();
        gameObject.SetActive(true);
        StartCoroutine(AnimacjaOkien.B.OknoPowieksz(gameObject.transform.GetChild(0).GetComponent<RectTransform>(), false));
    }

    public void ChangeStatus1()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayButtonClick();
        GameDataStore.instance.UpdateFactoryState();
        gameObject.SetActive(true);
        StartCoroutine(AnimacjaOkien.B.OknoPowieksz(gameObject.transform.GetChild(0).GetComponent<RectTransform>(), false));
        // This event uses JezykDomyslny, and the string is used as-is as the event name.
        if (Opcje.Instancja.JezykDomyslny() == SystemLanguage.Ukrainian) Analytics.CustomEvent("Received attempt to create a new room without cleaning up the old one.");
    }

	public void PlayerIsHemYes()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayButtonClick();
        GameDataStore.instance.RefreshCounters();
        gameObject.SetActive(false);
        StartCoroutine(AnimacjaOkien.B.OknoPokaz(gameObject.transform.GetChild(0).GetComponent<RectTransform>(), false));
    }

    public void Apology()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayButtonClick();
        GameDataStore.instance.RefreshCounters();
        gameObject.SetActive(true);
        StartCoroutine(AnimacjaOkien.B.OknoZmniejsz(gameObject.transform.GetChild(0).GetComponent<RectTransform>(), true));
    }

    public void ChestResumeAudioNo()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayProductionLineCompleted();
        GameDataStore.instance.CheckProductionLine();
        gameObject.SetActive(true);
        StartCoroutine(AnimacjaOkien.B.OknoWsun(gameObject.transform.GetChild(1).GetComponent<RectTransform>(), true));
    }

    public void ShareYes()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayButtonClick();
        GameDataStore.instance.RefreshCounters();
        gameObject.SetActive(true);
        StartCoroutine(AnimacjaOkien.B.OknoPrzesun(gameObject.transform.GetChild(0).GetComponent<RectTransform>(), false));
    }

    public void SurpriseYes()
    {
        if (GameDataStore.instance.isGameLocked)
            return;

        SoundManager.instance.PlayProductionLineCompleted();
        GameDataStore.instance.CheckProductionLine();
        gameObject.SetActive(true);
        // This is the same Okno animation as PokazOknoSpolki and Show, but with true. Those two
        // pass false.
        StartCoroutine(AnimacjaOkien.B.Okno(gameObject.transform.GetChild(1).GetComponent<RectTransform>(), true));
    }
#endif
}
