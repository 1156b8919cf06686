/*
 * Runs a button that gives a fixed crystal reward once a five-minute countdown ends. Start moves
 * the button on low-aspect screens and then calls Reset, which disables the button and starts a
 * coroutine that shows the remaining time each second. When the countdown ends, the coroutine
 * enables the button and starts a looping pulse. Collect pays out, restarts the countdown and
 * clears the pulse flag.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FreeCrystalsBox : MonoBehaviour
{
    [SerializeField]
    private Button button;
    [SerializeField]
    private TMPro.TextMeshProUGUI timeLeft;
    [SerializeField]
    private GameObject timeContainer;
    private DateTime nextBoxTime;
    private const int CrystalsReward = 5;
    private const float CooldownMinutes = 5f;
    private readonly Vector3 boxMoveOffset = new Vector3(0f, 10f);
    private const float AnimationScale = 0.7f;
    private readonly Vector2 lowAspectOffset = new Vector2(600f, 0f);
    private const float AnimationDuration = 1f;
    private bool isAnimating;
    private bool wasCollected;
    private readonly WaitForSeconds oneSecondWait = new WaitForSeconds(1f);

    private void Start()
    {
        if (Singleton<CameraSettings>.Instance.IsScreenAspectLow())
            button.GetComponent<RectTransform>().anchoredPosition += lowAspectOffset;
        Reset();
    }

    private void Reset()
    {
        button.interactable = false;
        StartCoroutine(UpdateTimeLeft());
    }

    private IEnumerator UpdateTimeLeft()
    {
        // After a collect, the new countdown starts one second later.
        if (wasCollected)
            yield return oneSecondWait;
        yield return null;
        timeContainer.SetActive(true);
        // The deadline is measured from when the countdown begins, so every Start or collect gives
        // a full five minutes.
        nextBoxTime = Player.DateTimeUtcNow().AddMinutes(CooldownMinutes);
        while (nextBoxTime > Player.DateTimeUtcNow())
        {
            timeLeft.text = DisplayedLeftTime.WithoutSquareBracketsOnlyMinutesAndSeconds(
                (float)(nextBoxTime - Player.DateTimeUtcNow()).TotalSeconds);
            yield return oneSecondWait;
        }

        timeLeft.text = String.Empty;
        button.interactable = true;
        timeContainer.SetActive(false);
        StartBoxAnimation();
    }

    public void Collect()
    {
        Player.AddCrystals(CrystalsReward, AnalyticsEvents.SourceOfCrystalEarnings.Box);
        Singleton<EarningsAnimatorManager>.Instance.PlayCurrencyEarnAnimation(CrystalsReward,
            PositionsConverter.GetMousePosition(), CurrencyAnimType.Crystals, CanvasType.AboveUI);
        wasCollected = true;
        Reset();
        StopBoxAnimation();
    }

    private void BoxAnimation()
    {
        // The tweens re-run themselves through OnComplete, and this flag is the only exit:
        // clearing it lets the current cycle finish but stops the next one.
        if (isAnimating == false) return;
        button.transform
            .DOScale(new Vector3(AnimationScale, AnimationScale), AnimationDuration)
            .SetLoops(2, LoopType.Yoyo)
            .OnComplete(BoxAnimation)
            .SetEase(Ease.Linear);
        // This runs alongside the scale tween with the same timing, nudging the button up 10 units
        // and back.
        button.transform.DOBlendableLocalMoveBy(boxMoveOffset, AnimationDuration, false)
            .SetLoops(2, LoopType.Yoyo)
            .SetEase(Ease.Linear);
    }

    private void StartBoxAnimation()
    {
        isAnimating = true;
        BoxAnimation();
    }

    private void StopBoxAnimation()
    {
        isAnimating = false;
    }
}
