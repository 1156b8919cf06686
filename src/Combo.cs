/*
 * Keeps a kill combo percentage that rises with each kill and drops to zero once no kill lands
 * within the hold time, showing the percent and a draining fill bar. AddPercent restamps the
 * last-kill time and raises the combo, while a coroutine started in Start polls every 0.05 seconds
 * to redraw the bar and reset on expiry.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Combo : Singleton<Combo>
{
    [SerializeField]
    private Image timeLeft;

    [SerializeField]
    private TextMeshProUGUI percentText;

    private int _combo;

    private System.DateTime _comboUpdateTime;

    private const int MaxCombo = 500;

    private const int ComboPerKill = 5;

    private const float TimeHoldCombo = 60f;

    private readonly WaitForSeconds _waitForFullCombo = new WaitForSeconds(TimeHoldCombo);

    private readonly WaitForSeconds _waitForSecond = new WaitForSeconds(0.05f);

    void Start()
    {
        StartCoroutine(UpdateTimeLeft());
    }

    public void AddPercent()
    {
        _comboUpdateTime = Player.DateTimeUtcNow();
        // The timestamp is set before this cap check, so kills at the cap still extend the timer;
        // with a cap of 502, a combo of 500 passes and becomes 505.
        if (_combo >= MaxCombo + Singleton<QuickUpgrades>.Instance.GetUpgrade(QuickUpgradeType.ComboMultiplier))
            return;

        _combo += ComboPerKill;
        UpdatePercent();
    }

    public void UpdatePercent()
    {
        percentText.text = _combo + "%";
    }

    IEnumerator UpdateTimeLeft()
    {
        while (true)
        {
            var delta = (float)(Player.DateTimeUtcNow() - _comboUpdateTime).TotalSeconds;
            var timeHoldCombo = TimeHoldCombo + Singleton<QuickUpgrades>.Instance.GetUpgrade(QuickUpgradeType.ComboTime);
            timeLeft.fillAmount = 1 - delta / timeHoldCombo;

            // Until the next kill, this keeps firing on every tick and rewrites zero each time.
            if (delta >= timeHoldCombo)
            {
                _combo = 0;
                UpdatePercent();
            }

            yield return _waitForSecond;
        }
    }

    public float GetMultiplier()
    {
        // A combo of 150 gives a multiplier of 2.5.
        return 1 + _combo / 100f;
    }
}
