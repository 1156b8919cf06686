/*
 * Covers tasks, achievements, the mailbox and the tutorial for a player already in the game. The
 * constructor resets the engine, starts the server and registers a player, and Dispose stops the
 * server after each test. The tests mostly call the Singleton instances directly, press buttons
 * found in GameObject.all, and move simulated time with Host.Program.Wait. Restart quits and
 * starts the host again to show that the state was saved. Several tests rely on the tasks property
 * fetching the current singleton, because Restart replaces the instances.
 */
using System.Linq;
using GameServer;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[Collection("engine")]
public class TasksAndAchievementsTests : System.IDisposable
{
	readonly RunningServer server;

	public TasksAndAchievementsTests()
	{
		Engine.Fresh();
		server = TestServer.Start();
		// Registering here puts every test in the Game scene before it starts.
		TestServer.Register("Tasker");
	}

	public void Dispose() { server.Dispose(); }

	/// <summary>The returning player's start.</summary>
	static void Restart()
	{
		Host.Program.Quit();
		Host.Program.Start();
		Host.Program.Wait(1);
		Assert.Equal("Game", SceneManager.GetActiveScene().name);
	}

	/// <summary>
	/// The value is fetched again on every read, so after Restart it gives the new Tasks instance
	/// instead of the old one.
	/// </summary>
	static Tasks tasks => Singleton<Tasks>.Instance;

	static Button ButtonOf(string name)
	{
		// Only active objects are searched, so an inactive button with the same name on a hidden
		// panel is skipped. First throws if no such object exists.
		return GameObject.all.First(g => g.name == name && g.activeInHierarchy).GetComponent<Button>();
	}

	static void BuildCarsOf(Task task, int count)
	{
		// Cars created this way count toward the task without running the production line.
		CarInformation car = Singleton<Production>.Instance.cars.First(c => c.id == task.carId);
		// Driven into the car park, as the end of the line hands a finished car on.
		for (int i = 0; i < count; i++) Singleton<Parking>.Instance.CreateParkingCar(new SubassemblyData { carInformation = car });
	}

	[Fact]
	public void AnAcceptedTaskIsPaidWhenItsCarsAreBuilt()
	{
		Host.Program.Command("call TasksPanel.Show False");
		Assert.Equal(3, tasks.tasksToSelectFrom.Count);
		Task task = tasks.tasksToSelectFrom[0];
		ulong money = Singleton<Player>.Instance.money;
		long fans = Singleton<Player>.Instance.fans;

		ButtonOf("Accept").onClick.Invoke();
		Assert.Equal(TasksState.Selected, tasks.state);
		// One car short of the target leaves the task selected. The final car completes it.
		BuildCarsOf(task, task.numberOfCarsToBuild - 1);
		Assert.Equal(TasksState.Selected, tasks.state);
		BuildCarsOf(task, 1);

		Assert.Equal(TasksState.WaitingForNewTask, tasks.state);
		// The checks use >= because other income may come in while the task is being paid.
		Assert.True(Singleton<Player>.Instance.money >= money + (ulong)task.priceMoney);
		Assert.True(Singleton<Player>.Instance.fans >= fans + task.priceFans);
		Assert.Single(Singleton<Mailbox>.Instance.messages);
		Assert.Equal(1, Singleton<Achievements>.Instance.GetAchievement(AchievementType.Task).amount);
	}

	[Fact]
	public void ACancelledTaskIsNotPaidAndNewTasksComeAfterTheWait()
	{
		// The tasks are offered and one is accepted directly, and the panel is opened only to
		// reach its Cancel button.
		tasks.NewTasksAreAvailable(false);
		tasks.AcceptTask(tasks.tasksToSelectFrom[0]);
		Host.Program.Command("call TasksPanel.Show False");

		ButtonOf("Cancel the task").onClick.Invoke();
		Host.Program.Wait(0.2f);

		Assert.Equal(TasksState.WaitingForNewTask, tasks.state);
		Assert.Null(tasks.selectedTask);
		Assert.Single(Singleton<Mailbox>.Instance.messages);
		// The next tasks are more than 5.9 hours away, which means close to a six-hour wait minus
		// the little time that has passed.
		Assert.True((tasks.timeWhenNewTasksWillBeAvailable - Player.DateTimeUtcNow()).TotalHours > 5.9);
	}

	[Fact]
	public void TheAdGivesOtherTasks()
	{
		Host.Program.Command("call TasksPanel.Show False");
		Task first = tasks.tasksToSelectFrom[0];

		ButtonOf("Change tasks").onClick.Invoke();
		Host.Program.Wait(1);

		Assert.Equal(3, tasks.tasksToSelectFrom.Count);
		Assert.DoesNotContain(first, tasks.tasksToSelectFrom);
	}

	[Fact]
	public void SkippingTheWaitTakesFiveCrystalsAndIsRefusedWithoutThem()
	{
		tasks.NewTasksAreAvailable(false);
		tasks.AcceptTask(tasks.tasksToSelectFrom[0]);
		// A zero delay fails the selected task at once, which puts the system into the waiting
		// state that the Skip button applies to.
		tasks.StartCoroutine(tasks.TaskWasNotCompleted(0f, tasks.selectedTask));
		Host.Program.Wait(0.2f);
		Player.SetCrystals(4);
		Host.Program.Command("call TasksPanel.Show False");

		// With 4 crystals the skip is refused and nothing is taken. With 7, five are taken,
		// leaving 2, and new tasks can be chosen.
		ButtonOf("Skip").onClick.Invoke();
		Assert.Equal(TasksState.WaitingForNewTask, tasks.state);
		Assert.Equal(4, Singleton<Player>.Instance.crystals);

		Player.SetCrystals(7);
		ButtonOf("Skip").onClick.Invoke();
		Assert.Equal(TasksState.NotSelected, tasks.state);
		Assert.Equal(2, Singleton<Player>.Instance.crystals);
	}

	[Fact]
	public void ATaskRunsOnAfterARestartAndFailsWhenItsTimeIsUp()
	{
		tasks.NewTasksAreAvailable(false);
		Task task = tasks.tasksToSelectFrom[0];
		task.time = 3f;
		tasks.AcceptTask(task);
		Restart();
		Assert.Equal(TasksState.Selected, tasks.state);
		Assert.Equal(task.carId, tasks.selectedTask.carId);
		// The server's time comes in whole seconds, so the clock after the restart may stand up to one second back.
		Host.Program.Wait(4);

		Assert.Equal(TasksState.WaitingForNewTask, tasks.state);
	}

	[Fact]
	public void AnAchievementRisesWithPlayAndItsRewardIsCollectedOnce()
	{
		Achievement taps = Singleton<Achievements>.Instance.GetAchievement(AchievementType.Tap);
		// Ninety-nine taps on the parking progress bar are not enough, and the hundredth makes the
		// reward collectable.
		for (int i = 0; i < 99; i++) Singleton<Parking>.Instance.appearance.progressbar.gameObject.SendMessage("OnMouseDown");
		Assert.False(taps.rewardCanBeCollected);
		Singleton<Parking>.Instance.appearance.progressbar.gameObject.SendMessage("OnMouseDown");
		Assert.True(taps.rewardCanBeCollected);
		long crystals = Singleton<Player>.Instance.crystals;

		Host.Program.Command("call AchievementsPanel.Show False");
		Button collect = taps.container.transform.Find("Collect").GetComponent<Button>();
		// Collecting pays 5 crystals, raises the level to 1 and counts toward the achievement for
		// achievements.
		collect.OnPointerClick(null);
		Assert.Equal(crystals + 5, Singleton<Player>.Instance.crystals);
		Assert.Equal(1, taps.level);
		Assert.Equal(1, Singleton<Achievements>.Instance.GetAchievement(AchievementType.Achievement).amount);

		// A second click and a direct CollectReward must both leave the crystals and the level
		// unchanged, so the reward is paid only once.
		collect.onClick.Invoke();
		taps.CollectReward();
		Assert.Equal(crystals + 5, Singleton<Player>.Instance.crystals);
		Assert.Equal(1, taps.level);
	}

	static long Amount(AchievementType type) { return Singleton<Achievements>.Instance.GetAchievement(type).amount; }

	static void Press(Transform button)
	{
		button.GetComponent<Button>().OnPointerClick(null);
		// Half a second gives the press's panel change time to finish.
		Host.Program.Wait(0.5f);
	}

	static Transform PanelObject(Panel panel)
	{
		return Singleton<PanelManager>.Instance.panelContainers.First(x => x.type == panel).panelGameObjectsContainer.panel.transform;
	}

	static void Upgrade(Stand stand)
	{
		// The upgrade is started, its time is skipped after a second, and then two more seconds
		// let the upgrade complete.
		stand.StartUpgrading();
		Host.Program.Wait(1);
		stand.SkipUpgradeTime();
		Host.Program.Wait(2);
	}

	[Fact]
	public void TheLineTheStandsIdealCarsDailyRewardsAndChatAreCountedWhereTheyHappen()
	{
		ProductionController line = Singleton<ProductionController>.Instance;
		// Plenty of money and crystals mean that no build or upgrade further down is refused for
		// lack of funds.
		Player.SetMoney(100000000L);
		Player.SetCrystals(1000L);

		// The last stand never makes a perfect part at first, so no car is ideal.
		foreach (Stand stand in line.stands)
		{
			stand.accuracy = 100;
			stand.StartBuilding();
		}
		Stand last = line.stands[line.numberOfStands - 1];
		last.accuracy = -1000;
		// Waiting for the longest build time plus three seconds lets every stand finish its first
		// part.
		Host.Program.Wait(line.stands.Max(x => x.finalBuildingTimeInSeconds) + 3f);
		Assert.True(Singleton<Achievements>.Instance.GetAchievement(AchievementType.ProductionLine).rewardCanBeCollected);

		// Four upgrades take the first stand to level 5; a lower stand upgraded after it keeps that count.
		for (int i = 0; i < 4; i++) Upgrade(line.stands[0]);
		Upgrade(line.stands[1]);
		Assert.Equal(5, Amount(AchievementType.Stand));
		Assert.True(Singleton<Achievements>.Instance.GetAchievement(AchievementType.Stand).rewardCanBeCollected);

		// Stands are numbered from 1 to 5, and each gets 100 raw materials.
		for (int n = 1; n <= 5; n++) Singleton<Storehouse>.Instance.AddRawMaterialsToStand(n, 100, 0);
		foreach (Stand stand in line.stands) ProductionLineTests.EmployWorkerAt(stand);
		// Up to 400 waits of 5 seconds each allow 2000 simulated seconds, and the loop stops as
		// soon as the first car is counted.
		for (int i = 0; i < 400 && Amount(AchievementType.BuildCar) == 0; i++) Host.Program.Wait(5);
		Assert.True(Amount(AchievementType.BuildCar) > 0);
		Assert.Equal(0, Amount(AchievementType.IdealCar));
		// Once the last stand is accurate again, its parts can be perfect, so the next car can be
		// ideal.
		last.accuracy = 100;
		for (int i = 0; i < 400 && Amount(AchievementType.IdealCar) == 0; i++) Host.Program.Wait(5);
		Assert.Equal(1, Amount(AchievementType.IdealCar));

		// A message sent in the company chat.
		Host.Program.Command("call Company.ShowPanel");
		Host.Program.Wait(0.5f);
		Press(PanelObject(Panel.ListOfCompanies).Find("Establish a company"));
		PanelObject(Panel.CompanyRegistration).Find("InputField").GetComponent<InputField>().text = "Garage";
		Press(PanelObject(Panel.CompanyRegistration).Find("Create"));
		Host.Program.Command("call Company.ShowPanel");
		Host.Program.Wait(0.5f);
		// The Chat tab sits on the company panel's background, not inside one of the panels.
		Press(Singleton<PanelManager>.Instance.GetCompanyPanelBackground().transform.Find("Tabs/Chat"));
		PanelObject(Panel.CompanyChat).Find("InputField").GetComponent<InputField>().text = "Hello";
		Press(PanelObject(Panel.CompanyChat).Find("Send"));
		Assert.Equal(1, Amount(AchievementType.Chat));

		// The first daily reward, claimed once the game's clock reaches its time.
		DailyLogin daily = Singleton<DailyLogin>.Instance;
		// The offset is the time left until the first reward plus one second. For example, a
		// reward due in 3600 seconds gives an offset of 3601, so the game's clock stands one
		// second past the reward time.
		Player.serverTimeOffsetInSeconds = (daily.rewards[0].nearestTimeWhenPlayerCanCollectReward - System.DateTime.UtcNow).TotalSeconds + 1;
		Host.Program.Command("call DailyLoginPanel.ShowPanel");
		Press(PanelObject(Panel.DailyLogin).Find("Collect"));
		Assert.Equal(1, Amount(AchievementType.DailyLogin));
	}

	[Fact]
	public void EveryTargetTextShowsItsNumber()
	{
		Host.Program.Command("call AchievementsPanel.Show False");
		string screen = Host.Program.Command("show");
		Assert.Contains("Rozbuduj magazyn do poziomu 5", screen);
		Assert.Contains("Rozbuduj stanowisko do poziomu 5", screen);
		Assert.Contains("Rozbuduj parking do poziomu 5", screen);
		Assert.Contains("Tapnij 100 razy", screen);
		// No target text may keep a bare " x" placeholder, whether in the middle of a line or at
		// its end.
		Assert.DoesNotContain(" x ", screen);
		Assert.DoesNotMatch(@"(?m) x\r?$", screen);
	}

	[Fact]
	public void MailsArriveAreCountedAndDeleted()
	{
		Singleton<Mailbox>.Instance.AddMessage("Spółka ABC została rozwiązana.");
		Singleton<Mailbox>.Instance.AddMessage("Zostałeś wyrzucony ze spółki.");
		// The counter shows two unseen messages, and opening the panel clears it to an empty text.
		Assert.Equal("2", Singleton<MailboxPanel>.Instance.numberOfUnseenMessagesText.text);

		Host.Program.Command("call MailboxPanel.Show False");
		Assert.Contains("Zostałeś wyrzucony ze spółki.", Host.Program.Command("show"));
		Assert.Equal(string.Empty, Singleton<MailboxPanel>.Instance.numberOfUnseenMessagesText.text);

		// Exceptions from scheduled work are collected here instead of going to the usual handler,
		// which the finally block restores.
		System.Collections.Generic.List<System.Exception> thrown = new System.Collections.Generic.List<System.Exception>();
		System.Action<System.Exception> log = Scheduler.onException;
		Scheduler.onException = thrown.Add;
		try
		{
			// The first active Delete button removes the later message, so the first message is
			// the one left.
			ButtonOf("Delete").onClick.Invoke();
			Assert.Single(Singleton<Mailbox>.Instance.messages);
			Assert.Equal("Spółka ABC została rozwiązana.", Singleton<Mailbox>.Instance.messages[0].text);
			// The rows below the deleted one move up, then the panel is built again with the one left.
			Host.Program.Command("wait 2");
			Assert.Empty(thrown.Select(e => e.ToString()));
			Assert.Single(GameObject.all, g => g.name == "Delete" && g.activeInHierarchy);
		}
		finally { Scheduler.onException = log; }
	}

	[Fact]
	public void TheTutorialEndsEachStepOnItsActionAndIsSaved()
	{
		Tutorial tutorial = Singleton<Tutorial>.Instance;
		TutorialData data = Singleton<Player>.Instance.tutorialData;
		// Opening the build panel marks the nick step as shown, and the skip button stays hidden
		// for it.
		Assert.DoesNotContain(TutorialStep.EnteringNick, data.shownTutorials);
		Host.Program.Command("call BuildOrUpgradeStandPanel.ShowBuildPanel 0");
		Assert.Contains(TutorialStep.EnteringNick, data.shownTutorials);
		Assert.False(tutorial.skipButton.activeSelf);

		bool shown = false;
		// Once the player skips, the choice must survive a restart, and later steps must no longer
		// call their callback.
		tutorial.TryToShow(TutorialStep.RawMaterialAtStand, () => shown = true);
		Assert.True(shown && tutorial.assistantIsVisible && tutorial.skipButton.activeSelf);
		tutorial.Skip();
		Assert.False(tutorial.assistantIsVisible);
		Restart();
		Assert.True(Singleton<Player>.Instance.tutorialData.skip);
		Assert.Contains(TutorialStep.RawMaterialAtStand, Singleton<Player>.Instance.tutorialData.shownTutorials);
		shown = false;
		Singleton<Tutorial>.Instance.TryToShow(TutorialStep.BuildButton, () => shown = true);
		Assert.False(shown);
	}

	static Stand Stand(int number) { return Singleton<ProductionController>.Instance.GetStand(number); }

	static TutorialStep LastStepShown => Singleton<Player>.Instance.tutorialData.shownTutorials.Last();

	/// <summary>The player closes the tutorial's assistant; the step it showed is saved as shown.</summary>
	static TutorialStep CloseTheAssistant()
	{
		Host.Program.Wait(1);
		// Only a Close button whose grandparent is the Tutorial counts, so other panels' Close
		// buttons are ignored.
		GameObject.all.First(g => g.name == "Close" && g.activeInHierarchy && g.transform.parent.parent == Singleton<Tutorial>.Instance.transform)
			.GetComponent<Button>().OnPointerClick(null);
		return LastStepShown;
	}

	static void BuildStand(int number)
	{
		// The panel takes a zero-based stand index, while stands are numbered from 1.
		Host.Program.Command("call BuildOrUpgradeStandPanel.ShowBuildPanel " + (number - 1));
		Host.Program.Wait(1);
		// The build button's name ends in a space, typed with it.
		Assert.Equal("ok", Host.Program.Command("click Attempted to retrieve unknown participant "));
		// The wait is 10% longer than the building time plus two seconds, so the build has surely
		// finished.
		Host.Program.Wait(Stand(number).finalBuildingTimeInSeconds * 1.1f + 2f);
	}

	[Fact]
	public void ANewPlayerMeetsEachTutorialStepOnceInItsOrder()
	{
		Player.SetMoney(1000000L);
		BuildStand(1);
		Host.Program.Command("call QuickButtons#0.OnClick 1");
		Assert.Equal(TutorialStep.BuildingOfStand1, LastStepShown);
		Host.Program.Wait(10);
		Stand(1).gameObject.SendMessage("OnMouseDown");
		Assert.Equal(TutorialStep.RawMaterialAtStand, LastStepShown);
		// The stand is tapped up to 200 times, until its subassembly is gone and the finished part
		// has moved on.
		for (int i = 0; i < 200 && Stand(1).subassembly != null; i++) Stand(1).gameObject.SendMessage("OnMouseDown");
		Assert.Equal(TutorialStep.StandFinishedProduction, CloseTheAssistant());
		BuildStand(2);
		Assert.Equal(TutorialStep.BuildingOfStand2, CloseTheAssistant());
		BuildStand(3);
		Assert.Equal(TutorialStep.BuildingOfStand3, CloseTheAssistant());
		// A finished car is put straight into the car park to trigger the step for a produced car.
		Singleton<Parking>.Instance.CreateParkingCar(new SubassemblyData { carInformation = Singleton<Production>.Instance.currentlyManufacturedCar });
		Host.Program.Wait(30);
		Assert.Equal(TutorialStep.CarWasProduced, CloseTheAssistant());
		// A worker is hired, through the steps of the workers' screens, to be sent to training.
		Host.Program.Command("call AllWorkersPanel.ShowPanel true");
		Assert.Equal(TutorialStep.HumanResources, CloseTheAssistant());
		Host.Program.Command("click rama/No worker/Employ");
		Assert.Equal(TutorialStep.SelectingWorker, CloseTheAssistant());
		Host.Program.Command("click Workers/1/Employ");
		Host.Program.Command("click rama/Worker employed/Buttons/Training");
		Assert.Equal(TutorialStep.TrainingOfWorker, CloseTheAssistant());
		Host.Program.Command("call ProductionPanel.ShowAllCarsPanel true");
		Assert.Equal(TutorialStep.Production, CloseTheAssistant());
		Host.Program.Command("call BonusesPanel.ShowPanel");
		Assert.Equal(TutorialStep.Bonuses, CloseTheAssistant());
	}
}
