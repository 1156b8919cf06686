/*
 * Holds references to a locked city's name and required-money labels.
 */
using System.Runtime.CompilerServices;
using TMPro;
using UnityEngine;

public class LockedCityUI : MonoBehaviour
{
	public TextMeshProUGUI cityName;

	public TextMeshProUGUI moneyRequired;
}
