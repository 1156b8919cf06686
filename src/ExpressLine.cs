/*
 * Shows a speed-up button once two minutes of play time have passed, pulsing it with a
 * self-repeating scale tween. Pressing it sets OfflineIncomeManager.timeScale to 2 and swaps the
 * button for a per-second countdown of 300 ticks. When the countdown ends, it restores scale 1,
 * shows the button again and restarts the pulse.
 */
using System;
using System.Collections;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ExpressLine : Singleton<ExpressLine>
{
	[SerializeField] private GameObject button;
    [SerializeField] private GameObject counter;
    [SerializeField] private TextMeshProUGUI timeLeftText;
    private const float UpdateTimer = 1f;
    private int timeScale = 2;
    private float updateInterval = 300;
    
    private bool canAnimate;
    private readonly WaitForSeconds waitSeconds = new WaitForSeconds(UpdateTimer);

    private readonly Vector3 cameraOffset = new Vector3(0, 150, 0);


    private bool CanShowButton() => SaveGame.GetTimePlayed().TotalMinutes >= 2;

	private void Start()
	{
		if (CameraSettings.Instance.IsScreenAspectLow())
		{
			var rectTransform = button.GetComponent<RectTransform>();
			rectTransform.position += cameraOffset;
			var rectTransform1 = counter.GetComponent<RectTransform>();
			rectTransform1.position += cameraOffset;
		}
		if (CanShowButton())
		{
			StartBoxAnimation();
		}
		else
		{
			button.gameObject.SetActive(false);
			StartCoroutine(ShowButtonWithDelay());
		}
	}

	private IEnumerator ShowButtonWithDelay()
	{
		// Only reached when less than two minutes have been played, so this waits out the
		// remainder, e.g. 1:30 played waits 30 seconds.
		var number = new TimeSpan(0, 2, 0) - SaveGame.GetTimePlayed();
		var seconds = number.TotalSeconds;
		yield return new WaitForSeconds((float) seconds);
		button.gameObject.SetActive(true);
		StartBoxAnimation();
	}

	public void Accelerate()
	{
		OfflineIncomeManager.timeScale = timeScale;
		button.gameObject.SetActive(false);
		counter.gameObject.SetActive(true);
		StartCoroutine(UpdateCoroutine());
		StopBoxAnimation();
	}

	private IEnumerator UpdateCoroutine()
	{
		var leftTime = updateInterval;
		while (leftTime > 0)
		{
			// Decrementing before display makes the first text show 299 seconds and the last show
			// 0.
			leftTime -= 1f;
			timeLeftText.text = DisplayedLeftTime.WithoutSquareBracketsOnlyMinutesAndSeconds(leftTime);
			yield return waitSeconds;
		}
		
		button.gameObject.SetActive(true);
		counter.gameObject.SetActive(false);
		OfflineIncomeManager.timeScale = 1;
		StartBoxAnimation();
	}

	private void StartBoxAnimation()
	{
		canAnimate = true;
		BoxAnimation();
	}

	private void BoxAnimation()
	{
		if (!canAnimate)
			return;
		// One cycle scales to 0.625 and back over 1.5 seconds, then re-calls this method; clearing
		// canAnimate ends the chain only after the running cycle finishes.
		button.transform.DOScale(new Vector3(.625f, .625f), .75f)
			.SetLoops(2, LoopType.Yoyo)
			.OnComplete(BoxAnimation)
			.SetEase(Ease.Linear);
	}

	private void StopBoxAnimation()
	{
		canAnimate = false;
	}
}
