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

	static Tasks tasks => Singleton<Tasks>.Instance;

	static Button ButtonOf(string name)
	{
		return GameObject.all.First(g => g.name == name && g.activeInHierarchy).GetComponent<Button>();
	}

	static void BuildCarsOf(Task task, int count)
	{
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
		BuildCarsOf(task, task.numberOfCarsToBuild - 1);
		Assert.Equal(TasksState.Selected, tasks.state);
		BuildCarsOf(task, 1);

		Assert.Equal(TasksState.WaitingForNewTask, tasks.state);
		Assert.True(Singleton<Player>.Instance.money >= money + (ulong)task.priceMoney);
		Assert.True(Singleton<Player>.Instance.fans >= fans + task.priceFans);
		Assert.Single(Singleton<Mailbox>.Instance.messages);
		Assert.Equal(1, Singleton<Achievements>.Instance.GetAchievement(AchievementType.Task).amount);
	}

	[Fact]
	public void ACancelledTaskIsNotPaidAndNewTasksComeAfterTheWait()
	{
		tasks.NewTasksAreAvailable(false);
		tasks.AcceptTask(tasks.tasksToSelectFrom[0]);
		Host.Program.Command("call TasksPanel.Show False");

		ButtonOf("Cancel the task").onClick.Invoke();
		Host.Program.Wait(0.2f);

		Assert.Equal(TasksState.WaitingForNewTask, tasks.state);
		Assert.Null(tasks.selectedTask);
		Assert.Single(Singleton<Mailbox>.Instance.messages);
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
		tasks.StartCoroutine(tasks.TaskWasNotCompleted(0f, tasks.selectedTask));
		Host.Program.Wait(0.2f);
		Player.SetCrystals(4);
		Host.Program.Command("call TasksPanel.Show False");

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
		for (int i = 0; i < 99; i++) Host.Program.Command("call ParkingProgressbar.OnMouseDown");
		Assert.False(taps.rewardCanBeCollected);
		Host.Program.Command("call ParkingProgressbar.OnMouseDown");
		Assert.True(taps.rewardCanBeCollected);
		long crystals = Singleton<Player>.Instance.crystals;

		Host.Program.Command("call AchievementsPanel.Show False");
		Button collect = taps.container.transform.Find("Collect").GetComponent<Button>();
		collect.OnPointerClick(null);
		Assert.Equal(crystals + 5, Singleton<Player>.Instance.crystals);
		Assert.Equal(1, taps.level);
		Assert.Equal(1, Singleton<Achievements>.Instance.GetAchievement(AchievementType.Achievement).amount);

		collect.onClick.Invoke();
		taps.CollectReward();
		Assert.Equal(crystals + 5, Singleton<Player>.Instance.crystals);
		Assert.Equal(1, taps.level);
	}

	[Fact]
	public void MailsArriveAreCountedAndDeleted()
	{
		Singleton<Mailbox>.Instance.AddMessage("Spółka ABC została rozwiązana.");
		Singleton<Mailbox>.Instance.AddMessage("Zostałeś wyrzucony ze spółki.");
		Assert.Equal("2", Singleton<MailboxPanel>.Instance.numberOfUnseenMessagesText.text);

		Host.Program.Command("call MailboxPanel.Show False");
		Assert.Contains("Zostałeś wyrzucony ze spółki.", Host.Program.Command("show"));
		Assert.Equal(string.Empty, Singleton<MailboxPanel>.Instance.numberOfUnseenMessagesText.text);

		System.Collections.Generic.List<System.Exception> thrown = new System.Collections.Generic.List<System.Exception>();
		System.Action<System.Exception> log = Scheduler.onException;
		Scheduler.onException = thrown.Add;
		try
		{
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
		Assert.DoesNotContain(TutorialStep.EnteringNick, data.shownTutorials);
		Host.Program.Command("call BuildOrUpgradeStandPanel.ShowBuildPanel 0");
		Assert.Contains(TutorialStep.EnteringNick, data.shownTutorials);
		Assert.False(tutorial.skipButton.activeSelf);

		bool shown = false;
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
}
