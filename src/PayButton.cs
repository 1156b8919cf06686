/*
 * Keeps the Button's interactable flag in step with the player's balance in money or crystals. It
 * rechecks when the price is set and on every money or crystals change event while the object is
 * enabled. The UpdateSetInteractable coroutine can also recheck it at a fixed period.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps its button interactable only while the player can pay the price in money or crystals.
/// </summary>
public class PayButton : MonoBehaviour {
	public PayButtonType type;
	public ulong price;

	public void SetTypeAndPrice(PayButtonType type, ulong price) {
		this.type = type;
		this.price = price;
		SetInteractable();
	}

	/// <summary>
	/// Negative prices become 0 before the cast, so -5 turns into a free price instead of a huge
	/// ulong.
	/// </summary>
	public void SetTypeAndPrice(PayButtonType type, long price) {
		SetTypeAndPrice(type, (ulong)System.Math.Max(0L, price));
	}

	public IEnumerator UpdateSetInteractable(PayButtonType type, float time) {
		this.type = type;
		// The Unity null check turns true once the component is destroyed, which ends the loop.
		while (this != null) {
			SetInteractable();
			yield return new WaitForSeconds(time);
		}
	}

	private void OnEnable() {
		EventManager.AddListener("moneyAmountChanged", SetInteractable);
		EventManager.AddListener("crystalsAmountChanged", SetInteractable);
	}

	private void OnDisable() {
		EventManager.RemoveListener("moneyAmountChanged", SetInteractable);
		EventManager.RemoveListener("crystalsAmountChanged", SetInteractable);
	}

	private void SetInteractable() {
		// Without a Button on the object, nothing is changed.
		Button button = GetComponent<Button>();
		if (button == null)
			return;
		if (type == PayButtonType.Money)
			button.interactable = Player.HasEnoughMoney(price);
		else
			button.interactable = Singleton<Player>.Instance.crystals >= (long)price;
	}
}
