using System.Collections;
using TMPro;
using UnityEngine;

/// <summary>
/// Shows each payment or income as an amount that pops up over the game and fades out; the next one
/// can be silenced when a caller shows its own animation instead.
/// </summary>
public class PaymentAnimation : Singleton<PaymentAnimation> {
	public GameObject position;
	public TextMeshProUGUI amount;
	public float duration = 1f;
	private bool doNotShowNextAnimation;

	public void DoNotShowNextAnimation() {
		doNotShowNextAnimation = true;
	}

	public void Show(long value, string sprite, bool subtract, float delay = 0f) {
		if (doNotShowNextAnimation) {
			doNotShowNextAnimation = false;
			return;
		}
		StartCoroutine(ShowAmount((subtract ? "-" : "+") + DisplayedAmount.GetDisplayedAmount(value) + " " + sprite, delay));
	}

	private IEnumerator ShowAmount(string text, float delay) {
		if (delay > 0f)
			yield return new WaitForSeconds(delay);
		TextMeshProUGUI shown = Instantiate(amount, position.transform);
		shown.text = text;
		yield return new WaitForSeconds(duration);
		Destroy(shown.gameObject);
	}
}
