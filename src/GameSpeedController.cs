/*
 * Controls game speed through a toggled Unity time scale and an integer multiplier written to
 * PanelLiczniki.BAB.AABB. InitialSpeedup sets the multiplier to 250 until an end time computed
 * from PanelLiczniki.BAB.ABAB, and Update resets it to 1 once that time is reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameSpeedController : MonoBehaviour
{
    public static GameSpeedController Instance;
    public Text speedLabel;

    public int timeScale = 1;
    public int speedMultiplier = 1;
    
    private bool initialSpeedupActive;
    private System.DateTime initialSpeedupEnd;
    public GameObject initialSpeedupIndicator;

    public void SetSpeedMultiplier(int multiplier)
    {
        EventManager.TriggerEvent("Speed:multiplierChanged", multiplier);
        speedMultiplier = multiplier;
        updateSpeed();
    }

    private void updateSpeed()
    {
        Time.timeScale = timeScale;
        PanelLiczniki.BAB.AABB = speedMultiplier;
    }

    private void stopInitialSpeedup()
    {
        SetSpeedMultiplier(1);
        initialSpeedupActive = false;
        EventManager.TriggerEvent("Speed:initialSpeedupStopped");
        initialSpeedupIndicator.SetActive(false);
    }

    private void Awake()
    {
        Instance = this;
    }

    private void Update()
    {
        if (!initialSpeedupActive)
            return;
        // A default DateTime (Ticks 0) means no end time was stored, so the speedup is left
        // running.
        if (initialSpeedupEnd.Ticks == 0)
            return;
        if (PanelLiczniki.BAB.ABAB >= initialSpeedupEnd)
            stopInitialSpeedup();
    }

    public void InitialSpeedup(float duration) {
        // The duration is scaled by PanelLiczniki.BAB.BBAB before being added as seconds.
        float seconds = duration * PanelLiczniki.BAB.BBAB;
        initialSpeedupEnd = PanelLiczniki.BAB.ABAB.AddSeconds(seconds);
        initialSpeedupActive = true;
        SetSpeedMultiplier(250);
    }

    public void SetTimeScale(int scale)
    {
        // Asking for the current scale again toggles back to 1: SetTimeScale(2) twice gives 2,
        // then 1.
        if (scale == timeScale) scale = 1;
        speedLabel.text = scale == 1 ? "Speedup" : "Slowdown";
        timeScale = scale;
        updateSpeed();
    }
}
