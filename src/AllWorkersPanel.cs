/*
 * Builds the staff screen and keeps it current. ShowPanel hands this object to PanelManager along
 * with callbacks. OnShowPanel then wires the shift buttons and fills one container per production
 * stand, followed by maintenance slots, using data from ProductionController and HumanResources.
 * Each employed worker who is not a maintenance person gets a coroutine that refreshes their
 * training and energy readouts until the container is destroyed. The shiftButtons list is shared
 * between OnShowPanel and ToggleShiftButtons. RefreshPanel rebuilds the screen by closing it and
 * showing it again without animation.
 */
using I2.Loc;
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class AllWorkersPanel : Singleton<AllWorkersPanel>
{
    /// <summary>
    /// Seconds to wait between successive refreshes in UpdateWorkerContainer.
    /// </summary>
    private float refreshTime = 1;
    /// <summary>
    /// Filled in child order under "Shift", so list index i matches the shift index passed to
    /// SelectShift and compared in ToggleShiftButtons.
    /// </summary>
    private List<Button> shiftButtons = new List<Button>();

    public void ShowPanel(bool animate)
    {
        // Before the delayed human-resources hint is shown, the tutorial hints for building and
        // repairing a stand are hidden.
        Singleton<PanelManager>.Instance.ShowPanel(gameObject, "Dział personalny", Background.Dark, Panel.AllWorkers, animate, Direction.Left, OnShowPanel, RefreshPanel, null, null, SaveHumanResources, false, false);
        Singleton<Tutorial>.Instance.TryToHide(TutorialStep.BuildingOfStand3);
        Singleton<Tutorial>.Instance.TryToHide(TutorialStep.RepairOfStand);
        StartCoroutine(Singleton<Tutorial>.Instance.TryToShowWithDelay(TutorialStep.HumanResources));
    }

    private static void SaveHumanResources()
    {
        HumanResources.Save();
    }

    private void OnShowPanel(GameObject panel)
    {
        StartCoroutine(Singleton<PanelManager>.Instance.SetScrollRect(Panel.AllWorkers, panel.transform.Find("Mask").GetComponent<ScrollRect>(), false, false));
        panel.transform.Find("Explanation of perks").GetComponent<Button>().onClick.AddListener(() => Singleton<ExplanationOfPerksPanel>.Instance.ShowPanel());

        // OnShowPanel runs each time the panel is shown, so the list is cleared first. Otherwise
        // buttons from an earlier showing would stay in the list and break the index-to-shift
        // mapping.
        shiftButtons.Clear();
        foreach (Transform shift in panel.transform.Find("Shift"))
        {
            // Each listener captures its own transform, and the sibling index is read only when
            // the button is clicked.
            Transform shiftTransform = shift;
            Button button = shiftTransform.GetComponent<Button>();
            button.onClick.AddListener(() => Singleton<HumanResources>.Instance.SelectShift(shiftTransform.GetSiblingIndex()));
            shiftButtons.Add(button);
        }

        // Disables the button of the currently selected shift once the list is filled.
        ToggleShiftButtons();
        InformationPanel(panel);
    }

    private void RefreshPanel(GameObject panel)
    {
        // The panel is closed and reshown unanimated, so every container and listener is rebuilt
        // from current data.
        Singleton<PanelManager>.Instance.TryToClosePanel(Panel.AllWorkers);
        ShowPanel(false);
    }

    public void ToggleShiftButtons()
    {
        for(int i = 0; i < shiftButtons.Count; i++)
        {
            // Only the selected shift is disabled. For example, with three buttons and
            // selectedShift 1, buttons 0 and 2 are clickable and button 1 is not.
            shiftButtons[i].interactable = (Singleton<HumanResources>.Instance.selectedShift != i);
        }
    }

    private void InformationPanel(GameObject panel)
    {
        foreach (Transform container in panel.transform.Find("Mask/Content"))
        {
            int index = container.GetSiblingIndex();
            // Containers at or beyond the stand count are maintenance slots. With numberOfStands
            // 3, indexes 0 to 2 are stands and index 3 is maintenance.
            bool isMaintenance = index >= Singleton<ProductionController>.Instance.numberOfStands;
            // Every maintenance slot uses the same name, so the employment lookup and recruitment
            // both go by that name rather than by a stand.
            string standName = isMaintenance ? "Konserwator" : Singleton<ProductionController>.Instance.stands[index].standName;

            container.Find("Title").GetComponent<TextMeshProUGUI>().text = isMaintenance ? LocalizationManager.GetTextTranslation("Konserwator") : LocalizationManager.GetTextTranslation("Stanowisko - " + standName);

            Worker worker = Singleton<HumanResources>.Instance.WorkerWasEmployedOnStand(standName);
            if (worker != null)
            {
                container.Find("No worker").gameObject.SetActive(false);
                GameObject workerContainer = container.Find("Worker employed").gameObject;
                workerContainer.SetActive(true);
                InformationInEmployedWorkerContainer(worker, workerContainer);
            }
            else
            {
                Button employButton = container.Find("No worker/Employ").GetComponent<Button>();
                // The closure captures standName, so recruitment targets this container's stand or
                // the maintenance role.
                employButton.onClick.AddListener(() =>
                {
                    Singleton<Tutorial>.Instance.TryToHide(TutorialStep.HumanResources);
                    Singleton<HumanResources>.Instance.RecruitmentDepartment(standName);
                });

                if (isMaintenance)
                {
                    // A maintenance slot can hire only once the stand just before it is built. For
                    // index 3, that is stand 2. At least one stand must exist for index - 1 to be
                    // valid.
                    employButton.interactable = Singleton<ProductionController>.Instance.stands[index - 1].WasBuilt();
                }
                else
                {
                    employButton.interactable = Singleton<ProductionController>.Instance.stands[index].WasBuilt();
                }
            }
        }
    }

    private void InformationInEmployedWorkerContainer(Worker worker, GameObject container)
    {
        container.transform.Find("Image/Worker image").GetComponent<Image>().sprite = Singleton<HumanResources>.Instance.GetWorkerSprite(worker);
        FlashAnimation(worker, container);

        GameObject information = container.transform.Find("Information").gameObject;
        information.transform.Find("Worker name").GetComponent<Text>().text = worker.name;
        information.transform.Find("Available training").GetComponent<TextMeshProUGUI>().text = Singleton<HumanResources>.Instance.GetTrainingInformation(worker);
        information.transform.Find("Perk").GetComponent<TextMeshProUGUI>().text = Singleton<HumanResources>.Instance.GetPerkInformation(worker);
        information.transform.Find("Wages").GetComponent<TextMeshProUGUI>().text = Singleton<HumanResources>.Instance.GetWagesInformation(worker, true);

        GameObject buttons = container.transform.Find("Buttons").gameObject;
        buttons.transform.Find("Dismiss").GetComponent<Button>().onClick.AddListener(() => Singleton<DismissPanel>.Instance.ShowPanel(worker));
        buttons.transform.Find("Transfer").GetComponent<Button>().onClick.AddListener(() => Singleton<TransferPanel>.Instance.ShowPanel(worker));

        Button trainingButton = buttons.transform.Find("Training").GetComponent<Button>();
        // Maintenance workers have no training or energy display. Those elements are destroyed and
        // no update coroutine is started for them.
        if (worker.IsMaintenancePerson())
        {
            Destroy(trainingButton.gameObject);
            Destroy(container.transform.Find("Energy").gameObject);
        }
        else
        {
            trainingButton.onClick.AddListener(() => Singleton<TrainingPanel>.Instance.ShowPanel(worker));
            StartCoroutine(UpdateWorkerContainer(worker, container));
        }
    }

    private void FlashAnimation(Worker worker, GameObject container)
    {
        // The flash plays only once per worker across showings, because the worker's id is
        // recorded in HumanResources.data.
        if (!HumanResources.data.workersForWhomFlashAnimationWasShown.Contains(worker.id))
        {
            HumanResources.data.workersForWhomFlashAnimationWasShown.Add(worker.id);
            container.transform.Find("Image/Flash").GetComponent<Animator>().enabled = true;
        }
    }

    private IEnumerator UpdateWorkerContainer(Worker worker, GameObject container)
    {
        Text trainingText = container.transform.Find("Image/Training in progress").GetComponent<Text>();
        GameObject energy = container.transform.Find("Energy").gameObject;
        TextMeshProUGUI mayWorkText = energy.transform.Find("May work").GetComponent<TextMeshProUGUI>();
        Slider energySlider = energy.transform.Find("Energy left").GetComponent<Slider>();

        // The coroutine runs on this component, so the loop ends when the container is destroyed,
        // for example when the panel closes.
        while (!WasClosed(container))
        {
            // The training label is shown only while the worker trains, and its remaining time is
            // recalculated on every pass.
            trainingText.gameObject.SetActive(worker.trains);
            if (worker.trains)
            {
                float timeLeft = Singleton<HumanResources>.Instance.GetTrainingTimeLeft(worker);
                trainingText.text = Singleton<HumanResources>.Instance.GetTrainingText(timeLeft);
            }

            // Shows the worker's remaining working time in square brackets, and the slider shows
            // the raw energy value.
            mayWorkText.text = LocalizationManager.GetTextTranslation("Może pracować:") + " " + DisplayedLeftTime.WithSquareBrackets(worker.EnergyInSeconds());
            energySlider.value = worker.energy;

            yield return new WaitForSeconds(refreshTime);
        }
    }

    private bool WasClosed(GameObject container)
    {
        // Unity overloads equality, so a destroyed GameObject compares equal to null here.
        return container == null;
    }
}
