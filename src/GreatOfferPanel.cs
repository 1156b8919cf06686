using System.Collections;
using System.Globalization;
using TMPro;
using UnityEngine;
using UnityEngine.Purchasing;

public class GreatOfferPanel : MonoBehaviour
{
	private const string number = "10,00 zł";

	public void ShowPanel()
	{
		Singleton<PanelManager>.Instance.ShowPanel(base.gameObject, "Super oferta", Background.MediumWithLines, Panel.GreatOffer, destroyCurrentPanel: true, Direction.Left, delegate(GameObject _go)
		{
			GreatOfferPanelUI component = _go.GetComponent<GreatOfferPanelUI>();
			// The old price is the sum of the two parsed label prices, formatted back for display.
			component.oldPrice.text = DisplayedAmount.Get(GetPrice(component.priceCrystals.text) + GetPrice(component.priceBoxes.text));
			// Shows 9 boxes while RawMaterials reports state 0, otherwise 8.
			component.amountOfBoxes.text = (9 - ((Singleton<RawMaterials>.Instance.GetState() != 0) ? 1 : 0)).ToString();
			component.buy.onPurchaseComplete.AddListener(delegate(Product _product)
			{
				Singleton<GreatOffer>.Instance.Buy(_product);
				// Closing waits one frame in the coroutine instead of happening inside the
				// purchase callback.
				StartCoroutine(Close());
			});
		}, null, null, null, null, false, false, false, true);
	}

	private IEnumerator Close()
	{
		yield return null;
		Singleton<PanelManager>.Instance.TryToClosePanel(Panel.GreatOffer);
	}

	private float GetPrice(string text)
	{
		// In the Windows editor the fixed constant is parsed instead of the label text.
		string oldValue = ((Application.platform == RuntimePlatform.WindowsEditor) ? number : text);
		oldValue = oldValue.Trim();
		for (int i = 0; i < oldValue.Length; i++)
		{
			if (!IsCharPartOfPrice(oldValue[i]))
			{
				oldValue = oldValue.Remove(i, 1);
				// Steps back after a removal so the character shifted into index i is checked too.
				i--;
			}
		}
		// Example: "10,00 zł" loses the space and letters, becomes "10.00", and parses to 10.
		return float.Parse(oldValue.Replace(",", "."), CultureInfo.InvariantCulture);
	}

	private bool IsCharPartOfPrice(char singleCharacter)
	{
		if (!char.IsDigit(singleCharacter))
		{
			// Punctuation is kept so the decimal comma or period survives.
			return char.IsPunctuation(singleCharacter);
		}
		return true;
	}
}
