/*
 * Holds the name label of an unlocked city's UI entry.
 */
using TMPro;
using UnityEngine;

public class UnlockedCityUI : MonoBehaviour
{
    public TextMeshProUGUI cityName;
}
