/*
 * Holds Inspector-assigned references to an offer panel's price texts, box count and purchase
 * button; no logic.
 */
using System.Runtime.CompilerServices;
using TMPro;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class GreatOfferPanelUI : MonoBehaviour
{
	public Text priceCrystals;

	public Text priceBoxes;

	public TextMeshProUGUI amountOfBoxes;

	public TextMeshProUGUI oldPrice;

	public IAPButton buy;
}
