/*
 * Runs the timed task feature. A player is offered a few randomly generated car-building tasks,
 * accepts one, and must build the required number of that car model before a timer expires. Every
 * change goes into the shared TasksData held by Player and is saved through SaveTasks right away.
 * Control runs from the offer list through AcceptTask into the coroutine timer. From there it
 * reaches completion through CarWasBuilt or failure through TaskWasNotCompleted. TaskEnded then
 * starts a waiting period, and NewTasksAreAvailable regenerates the offers when it ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Production_line.OfflineIncome;
using I2.Loc;
using UnityEngine;

public class Tasks : Singleton<Tasks>
{
    /// <summary>
    /// Shared with Player. The properties below read straight through to it, so resetting this
    /// reference in the catch blocks changes what they all return.
    /// </summary>
    private TasksData tasksData;

    /// <summary>
    /// If Player's task data cannot be read, a fresh TasksData is created and saved so later calls
    /// have a non-null object.
    /// </summary>
    private void Start()
    {
        try
        {
            tasksData = Singleton<Player>.Instance.tasksData;
        }
        catch
        {
            tasksData = new TasksData();
            Singleton<Player>.Instance.SaveTasks(tasksData);
        }
    }

    /// <summary>
    /// Restores the failure timer for a task that was selected in an earlier session. A negative
    /// remaining time is clamped to 0, so an overdue task fails on the next coroutine wait.
    /// </summary>
    public void OnStart()
    {
        try
        {
            if (state == TasksState.Selected)
            {
                double secondsLeft = GetTaskTimeLeft(false);

                StartCoroutine(TaskWasNotCompleted(secondsLeft > 0 ? (float) secondsLeft : 0, tasksData.selectedTask));
            }
        }
        catch
        {
            tasksData = new TasksData();
            Singleton<Player>.Instance.SaveTasks(tasksData);
        }
    }


    /// <summary>
    /// Offers are regenerated when none exist yet or when they are older than
    /// timeForNewTasksToBeAvailableInHours.
    /// </summary>
    public void OnInstantiateSelectTaskPanel()
    {
        if (tasksToSelectFrom == null || TasksToSelectAreTooOld())
        {
            CreateNewTasks();
        }
    }


    [HideInInspector] public List<Task> tasksToSelectFrom => tasksData.tasksToSelectFrom;

    private DateTime timeWhenTasksWereCreated => tasksData.timeWhenTasksWereCreated;
    [HideInInspector] public DateTime timeWhenNewTasksWillBeAvailable => tasksData.timeWhenNewTasksWillBeAvailable;
    /// <summary>
    /// Used both as the maximum age of an offer list and as the waiting period after a task ends.
    /// </summary>
    [HideInInspector] public float timeForNewTasksToBeAvailableInHours = 6f;

    [HideInInspector] public int priceInCrystalsToSkipWaiting = 5;

    /// <summary>
    /// Loop count in CreateNewTasks. The task index also scales the car count, so later offers are
    /// larger.
    /// </summary>
    [HideInInspector] public int numberOfTasksToSelectFrom = 3;


    [HideInInspector] public int numberOfCarsBuilt => tasksData.numberOfCarsBuilt;

    private bool TasksToSelectAreTooOld()
    {
        // For example, with the default of 6, offers created 6.5 hours ago count as too old.
        return (Player.DateTimeUtcNow() - timeWhenTasksWereCreated).TotalHours > timeForNewTasksToBeAvailableInHours;
    }


    [HideInInspector] public Task selectedTask => tasksData.selectedTask;
    [HideInInspector] public TasksState state => tasksData.state;

    /// <summary>
    /// The existing list object is cleared rather than replaced, because tasksToSelectFrom reads
    /// the list owned by tasksData. The whole set is saved once after all tasks are added.
    /// </summary>
    private void CreateNewTasks()
    {
        tasksData.timeWhenTasksWereCreated = Player.DateTimeUtcNow();
        if (tasksToSelectFrom != null)
            tasksToSelectFrom.Clear();
        else
            tasksData.tasksToSelectFrom = new List<Task>();
        
        const int multiplierForLevelOfComplication = 2;
        
        List<CarInformation> mostExpensiveCars = Singleton<Production>.Instance.GetMostExpensiveCars(multiplierForLevelOfComplication);
        for (int i = 0; i < numberOfTasksToSelectFrom; i++)
        {
            CreateTask(mostExpensiveCars, i);
        }

        Singleton<Player>.Instance.SaveTasks(tasksData);
    }

    /// <summary>
    /// Builds one offer from a random car in the given list. The list must be non-empty, or the
    /// indexer throws.
    /// </summary>
    private void CreateTask(List<CarInformation> carsListFromWhichTheTasksWillBeChoosen, int index)
    {
        CarInformation carType =
            carsListFromWhichTheTasksWillBeChoosen[
                UnityEngine.Random.Range(0, carsListFromWhichTheTasksWillBeChoosen.Count)];
        int carId = carType.id;
        string carName = Singleton<Production>.Instance.GetHumanizedCarType(carType);

        // The integer Random.Range excludes its upper bound, so index 0 gives 5 to 10 cars and
        // index 2 gives 15 to 20.
        int minNumberOfCarsToBuild = 5 * (index + 1);
        int maxNumberOfCarsToBuild = minNumberOfCarsToBuild + 5;
        int numberOfCarsToBuild = UnityEngine.Random.Range(minNumberOfCarsToBuild, maxNumberOfCarsToBuild + 1);
        
        // For example, a 10-second build time and 8 cars give 10 * 8 * 1.5 = 120 seconds. The test
        // setting divides this by 125, giving 0.96 seconds.
        float taskTime = carType.GetCarConstructionTime() * numberOfCarsToBuild * 1.5f;
        if (Singleton<Testing>.Instance != null && Singleton<Testing>.Instance.shorterTime)
        {
            const int howManyTimesFasterIsTaskTime = 125;
            taskTime = (float) taskTime / howManyTimesFasterIsTaskTime;
        }
        
        float priceOfMaterials = carType.GetPriceOfMaterials();
        int priceMoney = Convert.ToInt32(
            (priceOfMaterials * UnityEngine.Random.Range(0.2f, 0.75f)) * numberOfCarsToBuild);

        // The division by 100 is integer division after rounding. Materials of 1000, a factor of
        // 0.2 and 8 cars give 1600 / 100 = 16 fans before the upgrade and bonus multipliers.
        int priceFans = Convert.ToInt32(
            (priceOfMaterials * UnityEngine.Random.Range(0.1f, 0.3f)) * numberOfCarsToBuild) / 100;
        priceFans = Convert.ToInt32(priceFans *
                                    Singleton<CompanyUpgrades>.Instance.GetUpgradeMultiplier(
                                        CompanyUpgradeType.MoreFans, false));
        priceFans = Convert.ToInt32(priceFans * Singleton<Bonuses>.Instance.GetMoreFansForTasks());
        // Guarantees at least one fan, since small tasks can round down to zero.
        if (priceFans == 0) priceFans += 1;

        int priceCrystals = 0;

        const float probabilityOfGettingCrystals = 0.05f;
        float whether = UnityEngine.Random.Range(0, 1f);
        
        if (whether <= probabilityOfGettingCrystals)
        {
            // Integer range with an exclusive upper bound, so 5 to 9 crystals, awarded with a 5%
            // chance.
            priceCrystals = UnityEngine.Random.Range(5, 10);
        }

        tasksToSelectFrom.Add(new Task(carId, carName, numberOfCarsToBuild, taskTime, priceMoney, priceFans,
            priceCrystals));
    }

    /// <summary>
    /// The coroutine waits the task's full time. A later completion is detected because
    /// TaskWasNotCompleted compares against selectedTask.
    /// </summary>
    public void AcceptTask(Task task)
    {
        tasksData.state = TasksState.Selected;
        tasksData.selectedTask = task;

        task.Start();
        
        StartCoroutine(TaskWasNotCompleted(task.time, task));

        Singleton<PanelManager>.Instance.TryToRefreshPanel(Panel.SelectTask);

        Singleton<Player>.Instance.SaveTasks(tasksData);
    }

    public void CarWasBuilt(CarType carType)
    {
        // LINQ First throws InvalidOperationException if no car in Production has this type.
        CarWasBuilt(Singleton<Production>.Instance.cars.First((CarInformation x) => x.carType == carType));
    }

    /// <summary>
    /// Builds of other models are ignored but still trigger a save while a task is active.
    /// Completion fires only when the count exactly reaches the target.
    /// </summary>
    public void CarWasBuilt(CarInformation carInformation)
    {
        if (selectedTask != null)
        {
            if (selectedTask.carId == carInformation.id)
            {
                tasksData.numberOfCarsBuilt++;
                if (numberOfCarsBuilt == selectedTask.numberOfCarsToBuild)
                {
                    TaskWasCompleted();
                }
            }

            Singleton<Player>.Instance.SaveTasks(tasksData);
        }
    }

    [System.Diagnostics.DebuggerHidden]
    public IEnumerator TaskWasNotCompleted(float whenTaskEnds, Task task)
    {
        //WAIT
        yield return new WaitForSeconds(whenTaskEnds);

        // Completion clears selectedTask, so a task that finished early, or was replaced, no
        // longer matches here and is not reported as failed.
        if (selectedTask == task)
        {
            Singleton<Mailbox>.Instance.AddMessage(LocalizationManager.GetTextTranslation("Niestety, zadanie nie zostało wykonane"));
            TaskEnded();
            Singleton<Sounds>.Instance.PlaySound(SoundName.TaskFailed);
            AnalyticsEvents.EventsManagerMethods.OnTaskEnded(false);
        }
    }

    /// <summary>
    /// Resets progress and schedules the check that ends the waiting period after
    /// timeForNewTasksToBeAvailableInHours.
    /// </summary>
    private void TaskEnded()
    {
        tasksData.numberOfCarsBuilt = 0;
        tasksData.selectedTask = null;
        tasksData.state = TasksState.WaitingForNewTask;
        tasksData.timeWhenNewTasksWillBeAvailable = Player.DateTimeUtcNow().AddHours(timeForNewTasksToBeAvailableInHours);

        StartCoroutine(
            CheckIfWaitingTimeWasFinished((float) (timeWhenNewTasksWillBeAvailable - Player.DateTimeUtcNow()).TotalSeconds));

        Singleton<PanelManager>.Instance.TryToRefreshPanel(Panel.TaskSelected);

        Singleton<Player>.Instance.SaveTasks(tasksData);
    }

    [System.Diagnostics.DebuggerHidden]
    private IEnumerator CheckIfWaitingTimeWasFinished(float whenFinished)
    {
        //WAIT
        yield return new WaitForSeconds(whenFinished);
        
        // Both conditions are checked again after the wait, because the public
        // NewTasksAreAvailable may already have changed the state.
        if (state == TasksState.WaitingForNewTask && timeWhenNewTasksWillBeAvailable < Player.DateTimeUtcNow())
        {
            NewTasksAreAvailable();
        }
    }

    /// <summary>
    /// Passing refreshPanel as false lets a caller regenerate offers without touching the waiting
    /// panel.
    /// </summary>
    public void NewTasksAreAvailable(bool refreshPanel = true)
    {
        tasksData.state = TasksState.NotSelected;
        CreateNewTasks();

        if (refreshPanel)
        {
            Singleton<PanelManager>.Instance.TryToRefreshPanel(Panel.WaitingForNewTask);
        }
    }

    public double GetTaskTimeLeft(bool addOfflineTime)
    {
        if (state == TasksState.Selected)
        {
            // Seconds until the selected task's finish time, optionally extended by SaveGame's
            // offline time. Outside the Selected state the result is 0.
            return (tasksData.selectedTask.FinishTime() - Player.DateTimeUtcNow()).TotalSeconds +
                   (addOfflineTime ? Singleton<SaveGame>.Instance.GetOfflineTime() : 0);
        }

        return 0;
    }

    /// <summary>
    /// Regenerates offers on demand without checking their age, then refreshes the panel and plays
    /// the replace animation.
    /// </summary>
    public void ChangeTasks()
    {
        CreateNewTasks();

        Singleton<PanelManager>.Instance.TryToRefreshPanel(Panel.SelectTask);

        StartCoroutine(Singleton<TasksPanel>.Instance.PlayReplaceTasksAnimation());
    }

    /// <summary>
    /// Rewards are paid and AddMessage runs before TaskEnded, because TaskEnded sets selectedTask
    /// to null and both read from it.
    /// </summary>
    private void TaskWasCompleted()
    {
        Singleton<PaymentAnimation>.Instance.DoNotShowNextAnimation();
        
        Player.AddMoney(selectedTask.priceMoney);
        
        Singleton<PaymentAnimation>.Instance.DoNotShowNextAnimation();
        
        Player.AddFans(selectedTask.priceFans);
        
        Singleton<PaymentAnimation>.Instance.DoNotShowNextAnimation();
        
        Player.AddCrystals(selectedTask.priceCrystals,AnalyticsEvents.SourceOfCrystalEarnings.Tasks);

        AddMessage();

        TaskEnded();
        
        Singleton<Achievements>.Instance.AddAmountToAchievement(1,AchievementType.Task);
        Singleton<Tournaments>.Instance.OnTaskWasCompleted();

        Singleton<Sounds>.Instance.PlaySound(SoundName.TaskCompleted);
        
        AnalyticsEvents.EventsManagerMethods.OnTaskEnded(true);
    }

    /// <summary>
    /// The localization key is the base text followed by the digits 1..n for n rewards. With money
    /// and fans, the key ends in "12".
    /// </summary>
    private void AddMessage()
    {
        string message = "Zadanie wykonane. Otrzymałeś ";

        bool moneyWasGotten = selectedTask.priceMoney > 0;
        bool fansWereGotten = selectedTask.priceFans > 0;
        bool crystalsWereGotten = selectedTask.priceCrystals > 0;

        List<string> rewards = new List<string>();

        if (moneyWasGotten)
        {
            rewards.Add(DisplayedAmount.GetDisplayedAmount(selectedTask.priceMoney) +
                        " " +
                        Sprites.moneySprite);
        }
        
        if (fansWereGotten)
        {
            rewards.Add(DisplayedAmount.GetDisplayedAmount(selectedTask.priceFans) +
                        " " +
                        Sprites.fansSprite);
        }
        
        if (crystalsWereGotten)
        {
            rewards.Add(DisplayedAmount.GetDisplayedAmount(selectedTask.priceCrystals) +
                        " " +
                        Sprites.crystalsSprite);
        }
        
        for (int i = 1; i <= rewards.Count; i++)
        {
            message = message + i;
        }

        message = (LocalizationManager.GetTextTranslation(message));
        
        for (int i = 1; i <= rewards.Count; i++)
        {
            // Each "/i/" placeholder in the translated text becomes the i-th reward string, in the
            // fixed order money, fans, crystals, counting only the rewards that are above zero.
            message = message.Replace("/" + i + "/", rewards[i - 1]);
        }

        Singleton<Mailbox>.Instance.AddMessage(message);
    }
}
