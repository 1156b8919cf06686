using System.Collections;
using UnityEngine;

/// <summary>
/// Flies an icon of money, crystals or fans from where it was earned to its counter in the top bar, and
/// brings the top bar in front of the panels or behind them.
/// </summary>
public class TopBarPaymentAnimation : Singleton<TopBarPaymentAnimation> {
	public Canvas topBarCanvas;
	public Canvas panelsCanvas;
	public GameObject moneyTarget;
	public GameObject crystalsTarget;
	public GameObject fansTarget;
	public GameObject icon;
	public float duration = 0.75f;

	public IEnumerator Show(GameObject from, AnimationSprite sprite, bool fromUI = false, bool bigger = false) {
		GameObject target = sprite == AnimationSprite.Money ? moneyTarget : sprite == AnimationSprite.Crystals ? crystalsTarget : fansTarget;
		GameObject flying = Instantiate(icon, transform);
		flying.name = sprite.ToString();
		Vector3 start = from.transform.position;
		for (float time = 0f; time < duration; time += Time.deltaTime) {
			flying.transform.position = Vector3.Lerp(start, target.transform.position, time / duration);
			yield return null;
		}
		Destroy(flying);
	}

	public void TopBarOnTop() {
		topBarCanvas.sortingOrder = panelsCanvas.sortingOrder + 1;
	}

	public void PanelsOnTop() {
		topBarCanvas.sortingOrder = panelsCanvas.sortingOrder - 1;
	}
}
