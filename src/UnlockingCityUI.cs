/*
 * Inspector references for a city being unlocked: name, progress slider and text, sell-factory
 * button, crystals, and the selling and developing bonus labels.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UnlockingCityUI : MonoBehaviour
{
    public TextMeshProUGUI cityName;
    public Slider progress;
    public TextMeshProUGUI progressText;
    public Button sellFactory;
    public TextMeshProUGUI crystals;
    public TextMeshProUGUI bonusSellingCars;
    public TextMeshProUGUI bonusDevelopingCars;
}
