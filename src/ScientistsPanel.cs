/*
 * Builds the scientists panel through PanelManager, fills it from Scientists and RawMaterials
 * state, and wires its buttons for hiring scientists, reducing time with crystals, buying boxes
 * and opening the production panel. Each open runs OnPanelOpen, which starts a per-frame coroutine
 * for the point-adding bar. It also keeps the car-unlock slider and text so
 * UpdateUnlockingCarProgress can update them later. The pointsAdded text and animation group of
 * the opened panel are exposed through public fields.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;

public class ScientistsPanel : Singleton<ScientistsPanel>
{
    [HideInInspector]
    public TextMeshProUGUI pointsAdded;
    [HideInInspector]
    public CanvasGroup pointsAddingAnimation;

    /// <summary>
    /// Null until the panel has been opened once; UpdateUnlockingCarProgress relies on this to
    /// ignore calls made earlier.
    /// </summary>
    private Slider unlockingCarProgress;
    private TextMeshProUGUI pointsLeftToUnlockCar;

    public void ShowPanel()
    {
        ShowPanel(true);
    }

    public void ShowPanel(bool playSound)
    {
        // OnPanelOpen fills the panel's contents; the extra callback closes the panel and shows it
        // again without sound, which runs OnPanelOpen anew.
        Singleton<PanelManager>.Instance.ShowPanel(gameObject, "Naukowcy", Background.Large, Panel.Scientists, playSound, Direction.Left, OnPanelOpen, (g) =>
        {
            Singleton<PanelManager>.Instance.TryToClosePanel(Panel.Scientists);
            ShowPanel(false);
        }, null, null, null, false, false, false, true);
    }

    private void OnPanelOpen(GameObject panel)
    {
        var scientistsPanel = panel.GetComponent<ScientistsPanelUI>();
        scientistsPanel.numberOfScientists.text = Singleton<Scientists>.Instance.data.numberOfScientists.ToString();
        // The price is read once and captured, so the label, the pay button and the amount
        // subtracted on click all use the same value.
        var cost = Singleton<Scientists>.Instance.GetHireScientistPrice();
        scientistsPanel.hireScientistPrice.text = DisplayedAmount.GetDisplayedAmount(cost) + " " + Sprites.moneySprite;
        scientistsPanel.hireScientist.GetComponent<PayButton>().SetTypeAndPrice(PayButtonType.Money, cost);

        scientistsPanel.hireScientist.onClick.AddListener(() =>
        {
            Singleton<Scientists>.Instance.HireScientist();
            // The refresh comes before the money is subtracted, inside the same click handler.
            Singleton<PanelManager>.Instance.TryToRefreshPanel(Panel.Scientists);
            Player.SubtractMoney(cost);
        });

        // Once time can no longer be reduced, the button gets no listener and is disabled, and its
        // price label reads MAX.
        if (Singleton<Scientists>.Instance.CanReduceTime())
        {
            var costC = Singleton<Scientists>.Instance.GetReduceTimePrice();
            scientistsPanel.reduceTimePrice.text = DisplayedAmount.GetDisplayedAmount(costC) + " " + Sprites.crystalsSprite;
            scientistsPanel.reduceTime.GetComponent<PayButton>().SetTypeAndPrice(PayButtonType.Crystals, costC);
            scientistsPanel.reduceTime.onClick.AddListener(() =>
            {
                Singleton<Scientists>.Instance.ReduceTime();
                Singleton<PanelManager>.Instance.TryToRefreshPanel(Panel.Scientists);
                Player.SubtractCrystals(costC);
            });
        }
        else
        {
            scientistsPanel.reduceTimePrice.text = I2.Loc.LocalizationManager.GetTextTranslation("MAX");
            scientistsPanel.reduceTime.interactable = false;
        }

        // The custom format "#.0" keeps one decimal and drops a leading zero: 2.5 shows as "2.5",
        // 10 as "10.0", and 0.5 as ".5".
        scientistsPanel.speed.text = I2.Loc.LocalizationManager.GetTextTranslation("Szybkość") + ": <color=" + SharedData.lightGreen + ">" + Singleton<Scientists>.Instance.GetPointsAdded().ToString() + Sprites.navyBlueBottleSprite + "/ " + Singleton<Scientists>.Instance.data.time.ToString("#.0") + "s</color>";
        // If unlocking is not in progress, the coroutine ends at once without touching the bar.
        StartCoroutine(UpdateAddingPointsProgress(scientistsPanel.creationOfPointsProgress));

        scientistsPanel.maxOfflineTime.text = I2.Loc.LocalizationManager.GetTextTranslation("Maksymalny czas offline") + " " + Singleton<RawMaterials>.Instance.GetMaxOfflineTimeInHours().ToString() + "h";

        scientistsPanel.buyBoxes.gameObject.SetActive(!Singleton<RawMaterials>.Instance.AllBoxesWereBought());
        scientistsPanel.buyBoxes.onClick.AddListener(delegate { Singleton<RawMaterials>.Instance.ShowPanel(true, false); });

        scientistsPanel.unlockingCar.text = I2.Loc.LocalizationManager.GetTextTranslation("Odblokowywanie samochodu:") + " " + Singleton<Scientists>.Instance.GetCarName();
        // These are stored before the Scientists progress update, so any
        // UpdateUnlockingCarProgress call made during it writes to this panel.
        unlockingCarProgress = scientistsPanel.unlockingCarProgress;
        pointsLeftToUnlockCar = scientistsPanel.pointsLeftToUnlockCar;
        Singleton<Scientists>.Instance.UpdateProgressInScientistsPanel();
        scientistsPanel.car.sprite = Singleton<Scientists>.Instance.GetCarSprite();
        // When no car is being unlocked, the progress bars, the car label and the car background
        // are hidden.
        if (Singleton<Scientists>.Instance.data.unlockingIsInProgress == false)
        {
            OnCarCantBeDeveloped(scientistsPanel);
        }

        scientistsPanel.productionPanel.onClick.AddListener(() =>
        {
            Singleton<PanelManager>.Instance.TryToClosePanel(Panel.Scientists);
            Singleton<ProductionPanel>.Instance.ShowAllCarsPanel(true);
        });

        pointsAdded = scientistsPanel.pointsAdded;
        pointsAddingAnimation = scientistsPanel.pointsAddingAnimation;
    }

    /// <summary>
    /// Runs once per frame, stopping as soon as the panel is hidden or unlocking ends.
    /// </summary>
    IEnumerator UpdateAddingPointsProgress(Slider bar)
    {
        while (Singleton<PanelManager>.Instance.IsPanelVisible(Panel.Scientists) && Singleton<Scientists>.Instance.data.unlockingIsInProgress)
        {
            bar.value = Singleton<Scientists>.Instance.GetAddingPointsProgress();
            yield return null;
        }
    }

    public void UpdateUnlockingCarProgress(float value, string text)
    {
        if (unlockingCarProgress != null)
        {
            unlockingCarProgress.value = value;
            // The incoming text uses the white bottle sprite, which is swapped for the navy blue
            // one shown in this panel.
            pointsLeftToUnlockCar.text = text.Replace(Sprites.whiteBottleSprite, Sprites.navyBlueBottleSprite);
        }
    }

    /// <summary>
    /// Only hides elements and clears the label; it never shows them again.
    /// </summary>
    private void OnCarCantBeDeveloped(ScientistsPanelUI scientistsPanel)
    {
        scientistsPanel.creationOfPointsProgress.gameObject.SetActive(false);
        scientistsPanel.unlockingCar.text = string.Empty;
        scientistsPanel.unlockingCarProgress.gameObject.SetActive(false);
        scientistsPanel.backgroundCar.SetActive(false);
    }
}
