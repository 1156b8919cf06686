/*
 * Holds references to one upgrade row's image, title, progress slider and buy button, and has no
 * behaviour of its own.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class QuickUpgradeUI : MonoBehaviour
{
    public Image image;
    public TextMeshProUGUI title;
    public Slider progress;
    public GameObject progressRightEnd;
    public TextMeshProUGUI progressDescription;
    public Button buy;
    public TextMeshProUGUI buyText;
}
