/*
 * Drives a Unity panel that shows one of three views chosen from Tasks.Instance.state: the offered
 * tasks to pick from, the progress of the selected task, or a countdown until new tasks arrive.
 * Show picks the panel, starts a timer that reports the end of the waiting time, and hands
 * PanelManager one callback to build the chosen view and one to rebuild it. Per-second coroutines
 * refresh the countdown and progress text and stop once the state no longer matches their view.
 * The select-task view stores its Animator in animatorPanel, so PlayReplaceTasksAnimation only
 * works after that view has been built.
 */
using System.Collections;
using UnityEngine.UI;
using TMPro;
using UnityEngine;

public class TasksPanel : Singleton<TasksPanel>
{
    Animator animatorPanel;

    void InstantiateSelectTaskPanel(GameObject panel)
    {
        // Runs before the loop reads tasksToSelectFrom below.
        Tasks.Instance.OnInstantiateSelectTaskPanel();
        GameObject tasks = panel.transform.Find("Tasks").gameObject;
        // Kept for PlayReplaceTasksAnimation.
        animatorPanel = tasks.GetComponent<Animator>();

        // Child i of "Tasks" is paired with tasksToSelectFrom[i], so both need at least
        // numberOfTasksToSelectFrom entries.
        for (int i = 0; i < Tasks.Instance.numberOfTasksToSelectFrom; i++)
        {
            Task task = Tasks.Instance.tasksToSelectFrom[i];
            GameObject taskGO = tasks.transform.GetChild(i).gameObject;

            InformationInTaskContainer(task, taskGO);

            // task is declared inside the loop, so each lambda captures its own task and each
            // button accepts the task shown beside it.
            taskGO.transform.Find("Accept").GetComponent<Button>().onClick.AddListener(() => Tasks.Instance.AcceptTask(task));
        }

        panel.transform.Find("Change tasks").GetComponent<Button>().onClick.AddListener(delegate {
            Ads.Instance.ShowAd(ChangeTasks, true);
        });
    }
    void InformationInTaskContainer(Task task, GameObject taskGO)
    {
        taskGO.transform.Find("Image/Car image").GetComponent<UnityEngine.UI.Image>().sprite = Production.Instance.GetCarSprite(task.carId);

        taskGO.transform.Find("Information/Task").GetComponent<TextMeshProUGUI>().text =
        I2.Loc.LocalizationManager.GetTextTranslation("Wyprodukuj") + " <b>" + task.numberOfCarsToBuild + "</b> " + task.carName
        + "\n" + I2.Loc.LocalizationManager.GetTextTranslation("Czas:") + " " + DisplayedLeftTime.WithSquareBrackets(task.time);

        // Money is always shown, while fans and crystals appear only when above zero. For example,
        // money 500, fans 0 and crystals 3 gives the money amount, two spaces, then the crystal
        // amount.
        taskGO.transform.Find("Information/Prices amount").GetComponent<TextMeshProUGUI>().text = 
        DisplayedAmount.GetDisplayedAmount((long)task.priceMoney) + Sprites.moneySprite + " " + (task.priceFans > 0 ? DisplayedAmount.GetDisplayedAmount((long)task.priceFans) + Sprites.fansSprite : string.Empty)
        + " " + (task.priceCrystals > 0 ? DisplayedAmount.GetDisplayedAmount((long)task.priceCrystals) + Sprites.crystalsSprite : string.Empty);
    }
    void ChangeTasks()
    {
        Tasks.Instance.ChangeTasks();
    }

    IEnumerator UpdateTimeWhenNewTaskWillBeAvailable(TextMeshProUGUI text)
    {
        // The state is checked only after each one-second wait, so the text can lag a state change
        // by up to a second.
        while (state == TasksState.WaitingForNewTask)
        {
            // After the deadline this value becomes negative and is passed on unchanged.
            float leftTime = (float)(Tasks.Instance.timeWhenNewTasksWillBeAvailable - Player.DateTimeUtcNow()).TotalSeconds;
            text.text = I2.Loc.LocalizationManager.GetTextTranslation("Nowe zadania za:") + " <b>" + DisplayedLeftTime.WithoutSquareBracketsAndWithoutZeros(leftTime) + "</b>";
            yield return new WaitForSeconds(1f);
        }
    }

    void InstantiateWaitingForNewTaskPanel(GameObject panel)
    {
        TextMeshProUGUI text = panel.transform.Find("Left time").GetComponent<TextMeshProUGUI>();
        StartCoroutine(UpdateTimeWhenNewTaskWillBeAvailable(text));

        Button skipButton = panel.transform.Find("Skip").GetComponent<Button>();
        skipButton.onClick.AddListener(() =>
        {
            // Nothing changes unless SubtractCrystals returns true. Only then are new tasks
            // released and the skip reported.
            if (Player.SubtractCrystals(Tasks.Instance.priceInCrystalsToSkipWaiting))
            {
                Tasks.Instance.NewTasksAreAvailable(true);
                AnalyticsEvents.EventsManagerMethods.OnWaitingTimeWasSkippedInTasksPanel();
            }
        });
        skipButton.gameObject.transform.Find("Text").GetComponent<TextMeshProUGUI>().text = I2.Loc.LocalizationManager.GetTextTranslation("Pomiń") + " " + Tasks.Instance.priceInCrystalsToSkipWaiting.ToString() + " " + Sprites.crystalsSprite;
        // A new PayButton is added every time this view is built.
        PayButton _ = skipButton.gameObject.AddComponent<PayButton>();
        _.SetTypeAndPrice(PayButtonType.Crystals, Tasks.Instance.priceInCrystalsToSkipWaiting);
    }

    void InstantiateTaskSelectedPanel(GameObject panel)
    {
        GameObject taskContainer = panel.transform.Find("Task container").gameObject;

        InformationInTaskContainer(Tasks.Instance.selectedTask, taskContainer);

        TextMeshProUGUI progress = panel.transform.Find("Progress").GetComponent<TextMeshProUGUI>();
        StartCoroutine(UpdateTaskProgress(progress));
        // Cancelling reports the selected task as not completed, with a delay of 0, and runs that
        // coroutine on this panel.
        panel.transform.Find("Cancel the task").GetComponent<Button>().onClick.AddListener(() => StartCoroutine(Tasks.Instance.TaskWasNotCompleted(0f, Tasks.Instance.selectedTask)));
    }

    IEnumerator UpdateTaskProgress(TextMeshProUGUI text)
    {
        // The loop exits through yield break as soon as the state is no longer Selected.
        while (true)
        {
            if (state == TasksState.Selected)
            {
                float leftTime = (float)(Tasks.Instance.selectedTask.FinishTime() - Player.DateTimeUtcNow()).TotalSeconds;
                text.text = "<b>" + I2.Loc.LocalizationManager.GetTextTranslation("Progres:") + "</b>" +
                "\n" + I2.Loc.LocalizationManager.GetTextTranslation("Wyprodukowano:") + " <b>" + Tasks.Instance.numberOfCarsBuilt + "</b> / " + Tasks.Instance.selectedTask.numberOfCarsToBuild +
                "\n" + I2.Loc.LocalizationManager.GetTextTranslation("Pozostało:") + " <b>" + DisplayedLeftTime.WithoutSquareBracketsAndWithoutZeros(leftTime);
                yield return new WaitForSeconds(1f);
            }
            else
                yield break;
        }
    }

    /// <summary>
    /// The state is read from Tasks on every access and never cached, so running coroutines and
    /// callbacks see the current value.
    /// </summary>
    TasksState state
    {
        get
        {
            return Tasks.Instance.state;
        }
    }

    public void Show(bool moveWithAnimation)
    {
        // In test mode, the shorter time overrides the configured hours before the remaining time
        // is computed.
        if (Testing.Instance != null && Testing.Instance.shorterTime)
            Tasks.Instance.timeForNewTasksToBeAvailableInHours = 0.003f;
        float leftTime = (float)(Tasks.Instance.timeWhenNewTasksWillBeAvailable - Player.DateTimeUtcNow()).TotalSeconds;
        // A negative remaining time is clamped to 0, so an expired wait is checked at once without
        // yielding.
        StartCoroutine(CheckIfWaitingTimeWasFinished(leftTime <= 0f ? 0f : leftTime));

        // SelectTask is the default and covers NotSelected.
        Panel mapPanel = Panel.SelectTask;
       
        if (state == TasksState.Selected)
            mapPanel = Panel.TaskSelected;
        else if(state == TasksState.WaitingForNewTask)
            mapPanel = Panel.WaitingForNewTask;

        // The pulse background is used only while waiting for new tasks. Every other state uses
        // the loop background.
        PanelManager.Instance.ShowPanel(this.gameObject, "Zadania", state == TasksState.WaitingForNewTask ? Background.Pulse : Background.Loop, mapPanel, moveWithAnimation, Direction.Right, delegate (GameObject panel)
        {
            if(state == TasksState.NotSelected)
                InstantiateSelectTaskPanel(panel);
            else if(state == TasksState.Selected)
                InstantiateTaskSelectedPanel(panel);
            else
                InstantiateWaitingForNewTaskPanel(panel);
        }, delegate (GameObject panel)
        {
            // Closes the panel chosen when Show ran (captured in mapPanel), then calls Show again
            // without animation so the view is rebuilt for the current state.
            PanelManager.Instance.TryToClosePanel(mapPanel);
            Show(false);
        }, null, null, null, false, false);
    }
    IEnumerator CheckIfWaitingTimeWasFinished(float time)
    {
        // Example: time 0 skips the wait and passes false. time 5 waits five seconds and passes
        // true, but only if the state is still WaitingForNewTask by then.
        bool waited = time > 0f;
        if (waited)
            yield return new WaitForSeconds(time);
        if(state == TasksState.WaitingForNewTask)
            Tasks.Instance.NewTasksAreAvailable(waited);
    }

    public IEnumerator PlayReplaceTasksAnimation()
    {
        string parameter = "Replace tasks";
        animatorPanel.SetBool(parameter, true);
        yield return new WaitForSeconds(0.5f);
        // The Animator is checked again after the half-second wait because it may have been
        // destroyed in the meantime. The call above has no such check.
        if(animatorPanel != null)
            animatorPanel.SetBool(parameter, false);
    }
}
