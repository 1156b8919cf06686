/*
 * Holds inspector-set references for a scientists panel and has no logic of its own. It keeps text
 * for scientist count, speed and offline time, sliders for point creation and car unlocking, and a
 * points-added label with its canvas group. It also holds buttons for hiring, reducing time,
 * buying boxes and the production panel.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ScientistsPanelUI : MonoBehaviour
{
    public TextMeshProUGUI numberOfScientists;

    public TextMeshProUGUI speed;

    public Slider creationOfPointsProgress;


    public TextMeshProUGUI unlockingCar;
    public Slider unlockingCarProgress;

    public TextMeshProUGUI pointsLeftToUnlockCar;
    public GameObject backgroundCar;

    public Image car;

    public TextMeshProUGUI maxOfflineTime;

    public Button buyBoxes;


    public TextMeshProUGUI pointsAdded;
    public CanvasGroup pointsAddingAnimation;

    [Header("Buttons")]
    public Button hireScientist;

    public TextMeshProUGUI hireScientistPrice;
    public Button reduceTime;
    public TextMeshProUGUI reduceTimePrice;

    public Button productionPanel;
}
