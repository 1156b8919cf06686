/*
 * Holds references to an offline-income panel's time object, money and points labels, two buttons
 * and BoxUI list.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class OfflineIncomePanelUI : MonoBehaviour
{
	public GameObject time;

	public TextMeshProUGUI money;

	public TextMeshProUGUI points;

	public Button take;

	public Button takeX2;

	public List<BoxUI> boxes;
}
