/*
 * These tests cover workers through HumanResources, the recruitment, dismiss, transfer and
 * training panels, and the game clock. The constructor resets the engine, starts a server,
 * registers "Hirer" and sets 1000000 money, so hiring is refused for lack of money only when a
 * test lowers it. Hire selects a shift, opens the recruitment department of a stand, and keeps the
 * n-th offer before clicking its Employ button. ClockTo moves Player.dateTime to a shift's start
 * and runs the engine so that ProductionController changes shift.
 */
using System.Linq;
using GameServer;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Workers: the panel and its shifts, hiring, new offers, dismissing, moving, training, wages, the maintenance man.</summary>
[Collection("engine")]
public class WorkersTests : System.IDisposable
{
	readonly RunningServer server;

	public WorkersTests()
	{
		Engine.Fresh();
		server = TestServer.Start();
		TestServer.Register("Hirer");
		Player.SetMoney(1000000L);
	}

	public void Dispose() { server.Dispose(); }

	static HumanResources HR { get { return Singleton<HumanResources>.Instance; } }

	/// <summary>
	/// The shift is read as 0, 1 or 2, and the tests step through it with modulo 3.
	/// </summary>
	static int CurrentShift { get { return (int)Singleton<ProductionController>.Instance.shift; } }

	static Stand Stand(int number) { return Singleton<ProductionController>.Instance.GetStand(number); }

	static bool Visible(Panel panel) { return Singleton<PanelManager>.Instance.IsPanelVisible(panel); }

	static Button PanelButton(Panel panel, string path)
	{
		return Singleton<PanelManager>.Instance.panelContainers.First(x => x.type == panel).panelGameObjectsContainer.panel.transform.Find(path).GetComponent<Button>();
	}

	/// <summary>The game clock set just before the start of the shift (day 6, evening 14, night 22) and one tick of it run.</summary>
	static void ClockTo(int shift)
	{
		Player player = Singleton<Player>.Instance;
		// Taking the Date first makes the current time of day irrelevant, and the added day means
		// the clock only moves forward. For example, shift 1 gives the next day at 6 + 8 = 14 h.
		player.dateTime = player.dateTime.Date.AddDays(1).AddHours(6 + 8 * shift);
		// The engine runs for 16 s before the shift is checked.
		Host.Program.Command("wait 16");
		Assert.Equal(shift, CurrentShift);
	}

	/// <summary>The recruitment department of the stand on that shift, and a tap on the Employ button of its n-th offer.</summary>
	static Worker Hire(string standName, int offer, int shift)
	{
		HR.SelectShift(shift);
		HR.RecruitmentDepartment(standName);
		// The offer is taken before the click, because once a worker is hired no offer is left for
		// that stand and shift.
		Worker worker = HR.GetWorkersForStandAndShift()[offer];
		// The button path is numbered from 1, so offer 0 maps to "Workers/1/Employ".
		PanelButton(Panel.RecruitmentDepartment, "Workers/" + (offer + 1) + "/Employ").OnPointerClick(null);
		return worker;
	}

	[Fact]
	public void TheWorkersPanelShowsTheChosenShiftAndStaysClosedWhenClosed()
	{
		Assert.StartsWith("ok", Host.Program.Command("call AllWorkersPanel.ShowPanel true"));
		Assert.StartsWith("ok", Host.Program.Command("call HumanResources.SelectShift 2"));
		Assert.Equal(2, HR.selectedShift);
		Assert.True(Visible(Panel.AllWorkers));
		Singleton<PanelManager>.Instance.TryToClosePanel(Panel.AllWorkers);
		Host.Program.Command("wait 1");
		Assert.False(Visible(Panel.AllWorkers));
	}

	[Fact]
	public void AHiredWorkerWorksOnHisStandOnlyOnHisShift()
	{
		int shift = CurrentShift;
		Worker worker = Hire("rama", 0, shift);
		// This hires for the next shift, and (shift + 1) % 3 wraps shift 2 back to 0.
		Worker other = Hire("rama", 0, (shift + 1) % 3);
		Assert.Same(worker, Stand(1).worker);
		Assert.Contains(other, HumanResources.data.workers);
		Assert.True(Visible(Panel.AllWorkers));
		Assert.Contains(other.name, Host.Program.Command("show"));
		Assert.DoesNotContain(HumanResources.data.workerOffers, x => x.standName == "rama" && x.shift == shift);

		// The game clock reaches the shift nobody was hired for, then the other's shift.
		ClockTo((shift + 2) % 3);
		Assert.Null(Stand(1).worker);
		ClockTo((shift + 1) % 3);
		Assert.Same(other, Stand(1).worker);
	}

	[Fact]
	public void TheLastOfferIsHiredForCrystalsAndATakenPlaceIsRefused()
	{
		// Offer index 3 is paid in crystals. With 0 crystals, the click marks the worker as
		// hiredByPayingCrystals but does not employ him.
		Player.SetCrystals(0);
		Worker premium = Hire("rama", 3, CurrentShift);
		Assert.True(premium.hiredByPayingCrystals);
		Assert.DoesNotContain(premium, HumanResources.data.workers);

		Player.SetCrystals(100);
		// With 100 crystals, EmployWorker employs him and takes hiringWorkerPriceInCrystals.
		HR.EmployWorker(premium);
		Assert.Contains(premium, HumanResources.data.workers);
		Assert.Equal(100 - HR.hiringWorkerPriceInCrystals, Singleton<Player>.Instance.crystals);

		// A second hire for the same stand and shift is refused because the place is taken.
		Worker second = Hire("rama", 0, CurrentShift);
		Assert.DoesNotContain(second, HumanResources.data.workers);
	}

	[Fact]
	public void NewOffersComeForCrystalsOrAfterAnAdvertisement()
	{
		HR.RecruitmentDepartment("silnik");
		int[] offers = HR.GetWorkersForStandAndShift().Select(x => x.id).ToArray();
		Player.SetCrystals(0);
		// With 0 crystals, the replacement is refused and the offer ids stay the same.
		HR.ReplaceWorkersCrystals();
		Assert.Equal(offers, HR.GetWorkersForStandAndShift().Select(x => x.id));

		Player.SetCrystals(50);
		HR.ReplaceWorkersCrystals();
		int[] forCrystals = HR.GetWorkersForStandAndShift().Select(x => x.id).ToArray();
		// Paid replacement gives a set with no id in common with the old one.
		Assert.Empty(offers.Intersect(forCrystals));
		Assert.Equal(50 - HR.replaceWorkersPriceInCrystals, Singleton<Player>.Instance.crystals);

		// The advertisement button replaces the offers again after a one-second wait.
		PanelButton(Panel.RecruitmentDepartment, "Replace workers advertisement").OnPointerClick(null);
		Host.Program.Command("wait 1");
		Assert.Empty(forCrystals.Intersect(HR.GetWorkersForStandAndShift().Select(x => x.id)));
	}

	[Fact]
	public void DismissingCostsThreeWagesAndIsRefusedWithoutTheMoney()
	{
		Worker worker = Hire("rama", 0, CurrentShift);
		Player.SetMoney(0L);
		Singleton<DismissPanel>.Instance.ShowPanel(worker);
		// With 0 money, the dismissal is refused and the worker stays.
		PanelButton(Panel.Dismiss, "Pay/Button").OnPointerClick(null);
		Assert.Contains(worker, HumanResources.data.workers);

		Singleton<PanelManager>.Instance.TryToClosePanel(Panel.Dismiss);
		Player.SetMoney(10000L);
		Singleton<DismissPanel>.Instance.ShowPanel(worker);
		PanelButton(Panel.Dismiss, "Pay/Button").OnPointerClick(null);
		Assert.DoesNotContain(worker, HumanResources.data.workers);
		Assert.Null(Stand(1).worker);
		// The cost is three wages, so a wage of 300 would take 900 and leave 9100.
		Assert.Equal(10000UL - (ulong)(worker.wages * 3), Singleton<Player>.Instance.money);
	}

	[Fact]
	public void AWorkerMovesOnlyToABuiltStandWithoutAWorkerOnHisShift()
	{
		Worker worker = Hire("rama", 0, CurrentShift);
		Singleton<TransferPanel>.Instance.ShowPanel(worker);
		// While stand 2 is not built, its Transfer button is not interactable, and a direct
		// TransferWorker call also leaves him on "rama".
		Assert.False(PanelButton(Panel.Transfer, "Stands/zawieszenie/Transfer").interactable);
		HR.TransferWorker(worker, Stand(2));
		Assert.Equal("rama", worker.standName);

		Singleton<PanelManager>.Instance.TryToClosePanel(Panel.Transfer);
		// Once stand 2 is given a working state, it accepts him, and stand 1 is left empty.
		Stand(2).data.state = StandState.NoMaterials;
		Singleton<TransferPanel>.Instance.ShowPanel(worker);
		PanelButton(Panel.Transfer, "Stands/zawieszenie/Transfer").OnPointerClick(null);
		Assert.Equal("zawieszenie", worker.standName);
		Assert.Same(worker, Stand(2).worker);
		Assert.Null(Stand(1).worker);
	}

	[Fact]
	public void TrainingRaisesTheCharacteristicsWhenItsTimeIsUpAndCrystalsEndItAtOnce()
	{
		Player.SetCrystals(100);
		// With 100 crystals, the crystal offer is employed at once.
		Worker worker = Hire("rama", 3, CurrentShift);
		Characteristics before = worker.characteristics;
		Singleton<TrainingPanel>.Instance.ShowPanel(worker);
		PanelButton(Panel.Training, "Train").OnPointerClick(null);
		Assert.True(worker.trains);
		TrainingEffects effects = worker.training.trainingEffects;
		// The game clock runs acceleration times faster than play.
		Host.Program.Command("wait " + (HR.GetTrainingTimeLeft(worker) / Singleton<Player>.Instance.acceleration + 20f).ToString(System.Globalization.CultureInfo.InvariantCulture));
		Assert.False(worker.trains);
		Assert.Equal(2, worker.availableTraining);
		// Each characteristic flagged in the training effects rises by 5, the others stay the
		// same, and one training fewer is left.
		Assert.Equal(before.accuracy + (effects.willAccuracyIncrease ? 5 : 0), worker.characteristics.accuracy);
		Assert.Equal(before.speed + (effects.willSpeedIncrease ? 5 : 0), worker.characteristics.speed);

		HR.StartTraining(worker);
		Player.SetCrystals(0);
		// With 0 crystals, skipping is refused and the training goes on.
		HR.SkipTrainingForCrystals(worker);
		Assert.True(worker.trains);
		Player.SetCrystals(10);
		// The panel is refreshed after the crystals change, so the Skip button is tapped with
		// current state, and it ends the second training.
		Singleton<PanelManager>.Instance.TryToRefreshPanel(Panel.Training);
		PanelButton(Panel.Training, "Training in progress/Skip").OnPointerClick(null);
		Assert.False(worker.trains);
		Assert.Equal(2, worker.training.amountOfTrainingCompleted);
	}

	[Fact]
	public void AWorkersEnergyIsKeptOverARestart()
	{
		Worker worker = Hire("rama", 0, CurrentShift);
		// Most of a shift worked.
		worker.energy = 0.25f;
		Host.Program.Command("wait 2");
		float energy = worker.energy;
		Host.Program.Quit();

		// Quit and Start reload the game from its save, and the energy must come back within
		// 0.001.
		Host.Program.Start();
		Host.Program.Command("wait 1");
		Assert.Equal("Game", SceneManager.GetActiveScene().name);
		Assert.InRange(HumanResources.data.workers.Single().energy, energy - 0.001f, energy + 0.001f);
	}

	[Fact]
	public void WagesArePaidEveryMondayTheFirstInProportion()
	{
		Worker worker = Hire("rama", 0, CurrentShift);
		ulong money = Singleton<Player>.Instance.money;
		int firstWages = System.Convert.ToInt32(worker.firstWages);
		// The clock is set a week past the salary date. One tick then pays the first, proportional
		// wage plus a full wage, and keeps the next payday on a Monday.
		Singleton<Player>.Instance.dateTime = worker.dates.dateOfReceiptOfSalary.AddDays(7);
		Host.Program.Command("wait 1");
		Assert.Equal(money - (ulong)(firstWages + worker.wages), Singleton<Player>.Instance.money);
		Assert.Equal(System.DayOfWeek.Monday, worker.dates.dateOfReceiptOfSalary.DayOfWeek);
	}

	/// <summary>Stand 1 broken at its breaking point.</summary>
	static Stand BrokenStand()
	{
		Stand stand = Stand(1);
		stand.data.state = StandState.Broken;
		// The units produced are set to the stand's minimum durability, so it is at its breaking
		// point.
		stand.data.unitsProduced = stand.GetDurabilityMin();
		return stand;
	}

	[Fact]
	public void TheMaintenanceManRepairsAStandThatNeedsItByHimself()
	{
		Stand stand = BrokenStand();
		Hire("Konserwator", 0, CurrentShift);
		Assert.True(HR.MaintenancePersonIsHiredOnCurrentShift());
		Host.Program.Command("wait 10");
		// Within 10 s the maintenance man on the current shift repairs the stand, and it no longer
		// needs maintenance.
		Assert.False(stand.StandWillSoonRequireMaintenance());
		Assert.NotEqual(StandState.Broken, stand.state);
	}

	[Fact]
	public void TheMaintenanceManBackOnHisShiftGoesToAStandThatBrokeMeanwhile()
	{
		int shift = CurrentShift;
		Hire("Konserwator", 0, shift);
		// Nothing to repair: he walks about his office.
		Host.Program.Command("wait 5");
		// The stand breaks while the clock is on another shift. Back on his shift, the maintenance
		// man must still go to it and repair it.
		ClockTo((shift + 1) % 3);
		Stand stand = BrokenStand();
		ClockTo(shift);
		Host.Program.Command("wait 10");
		Assert.NotEqual(StandState.Broken, stand.state);
	}

	[Fact]
	public void ThePerksAreExplainedAndAWorkerShowsHisPerk()
	{
		Assert.StartsWith("ok", Host.Program.Command("call ExplanationOfPerksPanel.ShowPanel"));
		Assert.True(Visible(Panel.ExplanationOfPerks));
		Worker worker = Hire("rama", 0, CurrentShift);
		// The perk text must start with "Cecha:".
		Assert.StartsWith("Cecha:", HR.GetPerkInformation(worker));
	}
}
