using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using I2.Loc;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// The human resources department: offers of workers for each stand and shift, hiring, dismissing,
/// transfers, training, energy and the weekly wages of the hired workers. Dates of wages, training
/// and available trainings run on the game clock (Player.dateTime).
/// </summary>
public class HumanResources : Singleton<HumanResources>
{
	public const string maintenancePersonStandName = "Konserwator";
	// One shift of game time.
	public const float workTimeOnFullEnergyInSeconds = 8f * 3600f;

	public static HumanResourcesData data
	{
		get { return Singleton<Player>.Instance.humanResourcesData; }
	}

	[HideInInspector]
	public int selectedShift;
	[HideInInspector]
	public string selectedStandName;
	public float updateUIFrequency = 1f;
	public int replaceWorkersPriceInCrystals = 10;
	public int hiringWorkerPriceInCrystals = 15;
	public Sprite workerSprite;
	public Sprite retireeSprite;
	public Sprite maintenancePersonSprite;

	private const int workersInOffer = 4;
	private const double hoursToNewWorkerOffers = 24d;
	private const int characteristicIncreaseAfterTraining = 5;
	private const float wagesIncreaseAfterTraining = 1.1f;
	private const float reductionOfTrainingTimeByAdvertisement = 0.45f;
	private const int maxReductionsOfTrainingTimeByAdvertisement = 2;

	private readonly List<string> firstNames = new List<string> { "Jan", "Piotr", "Tomasz", "Paweł", "Anna", "Maria", "Katarzyna", "Agnieszka" };
	private readonly List<string> surnames = new List<string> { "Nowak", "Wójcik", "Kowalczyk", "Mazur", "Krawczyk", "Zając", "Król", "Wróbel" };
	private readonly List<string> perkNames = new List<string> { "Szybkość", "Szybkość na jednej zmianie", "Wytrzymałość", "Precyzyjność", "Lojalność", "Wybitny", "Emeryt" };

	public static void Save()
	{
		Player.SaveHumanResources();
	}

	private void Update()
	{
		float gameSeconds = Time.deltaTime * Player.Instance.acceleration;
		foreach (Worker worker in data.workers.ToList())
		{
			UpdateEnergy(worker, gameSeconds);
			if (worker.IsMaintenancePerson())
			{
				continue;
			}
			AddAvailableTraining(worker);
			if (worker.trains && worker.training.endDate <= Player.Instance.dateTime)
			{
				FinishTraining(worker);
			}
		}
		// Energy changes every frame: saved with it, so a restart keeps how tired the workers are.
		if (data.workers.Count > 0)
		{
			Save();
		}
		int wages = TakeWagesUntil(Player.Instance.dateTime);
		if (wages > 0)
		{
			Player.SubtractMoney(wages);
		}
	}

	public void SelectShift(int shift)
	{
		selectedShift = shift;
		Singleton<PanelManager>.Instance.TryToRefreshPanel(Panel.AllWorkers);
	}

	public Worker WorkerWasEmployedOnStand(string standName)
	{
		return WorkerWasEmployedOnStand(standName, selectedShift);
	}

	private Worker WorkerWasEmployedOnStand(string standName, int shift)
	{
		return data.workers.FirstOrDefault(x => x.standName == standName && x.shift == shift);
	}

	public bool MaintenancePersonIsHiredOnCurrentShift()
	{
		return WorkerWasEmployedOnStand(maintenancePersonStandName, (int)Singleton<ProductionController>.Instance.shift) != null;
	}

	/// <summary>
	/// Puts on each stand the worker of the current shift, and the maintenance man of this shift in his office.
	/// </summary>
	public void AssignWorkersToStands()
	{
		int shift = (int)Singleton<ProductionController>.Instance.shift;
		foreach (Stand stand in Singleton<ProductionController>.Instance.stands)
		{
			Worker previousWorker = stand.worker;
			stand.worker = WorkerWasEmployedOnStand(stand.standName, shift);
			if (stand.worker == previousWorker)
			{
				continue;
			}
			WorkerAnimation workerAnimation = stand.appearance.workerAnimation;
			if (stand.worker == null)
			{
				workerAnimation.HideWorker();
				continue;
			}
			workerAnimation.ShowWorker();
			if (stand.worker.trains)
			{
				StartCoroutine(workerAnimation.StartLearningAnimation());
			}
			else
			{
				StartCoroutine(workerAnimation.StopLearningAnimation());
				stand.StartAnimationOfProductionLine();
			}
		}
		Singleton<MaintenancePerson>.Instance.TryToReplaceWorker();
	}

	// Recruitment department

	public void RecruitmentDepartment(string standName)
	{
		selectedStandName = standName;
		if (DateTime.UtcNow >= data.timeWhenNewWorkerOffersWillAppear)
		{
			NewWorkerOffers();
		}
		Singleton<PanelManager>.Instance.TryToClosePanel(Panel.AllWorkers);
		Singleton<RecruitmentDepartmentPanel>.Instance.ShowPanel(GetWorkersForStandAndShift());
	}

	/// <summary>
	/// The offers for the selected stand and shift; the last one of them is hired for crystals.
	/// </summary>
	public List<Worker> GetWorkersForStandAndShift()
	{
		List<Worker> workers = data.workerOffers.Where(x => x.standName == selectedStandName && x.shift == selectedShift).ToList();
		if (workers.Count == 0)
		{
			for (int i = 0; i < workersInOffer; i++)
			{
				workers.Add(NewWorker(selectedStandName, selectedShift, i == workersInOffer - 1));
			}
			data.workerOffers.AddRange(workers);
			Save();
		}
		return workers;
	}

	private void NewWorkerOffers()
	{
		data.workerOffers.Clear();
		data.timeWhenNewWorkerOffersWillAppear = DateTime.UtcNow.AddHours(hoursToNewWorkerOffers);
		Save();
	}

	public IEnumerator ReplaceWorkers(float timeLeft)
	{
		yield return new WaitForSeconds(timeLeft);
		if (DateTime.UtcNow >= data.timeWhenNewWorkerOffersWillAppear)
		{
			ReplaceWorkerOffers();
		}
	}

	public void ReplaceWorkersCrystals()
	{
		if (!Player.SubtractCrystals(replaceWorkersPriceInCrystals))
		{
			return;
		}
		ReplaceWorkerOffers();
		AnalyticsEvents.EventsManagerMethods.OnWorkersWereReplacedByPayingCrystals();
	}

	public void ReplaceWorkersAdvertisement()
	{
		ReplaceWorkerOffers();
		AnalyticsEvents.EventsManagerMethods.OnWorkersWereReplacedByWatchingAdvertisement();
	}

	private void ReplaceWorkerOffers()
	{
		NewWorkerOffers();
		Singleton<PanelManager>.Instance.TryToRefreshPanel(Panel.RecruitmentDepartment);
	}

	/// <summary>
	/// A new candidate (DzialPersonalny.NowyPracownik): the one hired for crystals has better chances of a good perk and
	/// three trainings; the others have up to three trainings half of the time. Wages are 100 to 299 a week.
	/// </summary>
	private Worker NewWorker(string standName, int shift, bool hiredByPayingCrystals)
	{
		Worker worker = new Worker();
		worker.id = ++data.lastWorkerId;
		worker.name = firstNames[Random.Range(0, firstNames.Count)] + " " + surnames[Random.Range(0, surnames.Count)];
		worker.standName = standName;
		worker.shift = shift;
		worker.hiredByPayingCrystals = hiredByPayingCrystals;
		if (hiredByPayingCrystals)
		{
			worker.availableTraining = 3;
		}
		else if (Random.Range(0f, 1f) <= 0.5f)
		{
			worker.availableTraining = Random.Range(1, 4);
		}
		worker.perk = DrawPerk(hiredByPayingCrystals);
		if (worker.perk == Perks.SpeedAtOneShift)
		{
			worker.perkSpeedAtOneShift = new PerkSpeedAtOneShift { shift = Random.Range(0, 3), percent = Random.Range(1, 6) * 5 };
		}
		worker.characteristics = StartCharacteristics(worker.perk);
		worker.wages = Random.Range(100, 300);
		return worker;
	}

	private Perks DrawPerk(bool hiredByPayingCrystals)
	{
		// The company upgrade raises the chance of an outstanding candidate by 1% a level.
		float betterCandidates = Singleton<CompanyUpgrades>.Instance.GetUpgradeAddend(CompanyUpgradeType.BetterCandidatesForJobs) / 100f;
		float value = Random.Range(0f, 1f);
		float[] bounds = hiredByPayingCrystals
			? new[] { 0.12f, 0.21f, 0.33f, 0.45f, 0.75f - betterCandidates / 5f }
			: new[] { 0.14f, 0.34f, 0.48f, 0.62f, 0.67f, 0.7f + betterCandidates };
		for (int i = 0; i < bounds.Length; i++)
		{
			if (value < bounds[i])
			{
				return (Perks)i;
			}
		}
		return hiredByPayingCrystals ? Perks.Outstanding : Perks.Retiree;
	}

	/// <summary>
	/// Characteristics rise to 50, the one of the perk to 100 (all three for the outstanding one); a retiree has no strength.
	/// </summary>
	private Characteristics StartCharacteristics(Perks perk)
	{
		Characteristics characteristics = new Characteristics { maxAccuracy = 50, maxSpeed = 50, maxStrength = 50 };
		if (perk == Perks.Speed || perk == Perks.Outstanding)
		{
			characteristics.maxSpeed = 100;
		}
		if (perk == Perks.Strength || perk == Perks.Outstanding)
		{
			characteristics.maxStrength = 100;
		}
		if (perk == Perks.Accuracy || perk == Perks.Outstanding)
		{
			characteristics.maxAccuracy = 100;
		}
		if (perk == Perks.Retiree)
		{
			characteristics.maxStrength = 0;
		}
		characteristics.accuracy = characteristicIncreaseAfterTraining;
		characteristics.speed = characteristicIncreaseAfterTraining;
		characteristics.strength = Mathf.Min(characteristicIncreaseAfterTraining, characteristics.maxStrength);
		return characteristics;
	}

	/// <summary>
	/// The first wages are paid on the Monday after the day of hiring, in proportion to the days left until then
	/// (Pracownik.Zatrudnij). A place that is taken and too few crystals refuse the hiring.
	/// </summary>
	public void EmployWorker(Worker worker)
	{
		if (WorkerWasEmployedOnStand(worker.standName, worker.shift) != null)
		{
			return;
		}
		if (worker.hiredByPayingCrystals)
		{
			if (!Player.SubtractCrystals(hiringWorkerPriceInCrystals))
			{
				return;
			}
			AnalyticsEvents.EventsManagerMethods.OnWorkerWasHiredByPayingCrystals();
		}
		data.workerOffers.RemoveAll(x => x.standName == worker.standName && x.shift == worker.shift);

		DateTime now = Player.Instance.dateTime;
		DateTime day = now.Date.AddDays(1);
		worker.dates.dateOfEmployment = now;
		worker.dates.dateOfReceiptOfSalary = day.AddDays(((int)DayOfWeek.Monday - (int)day.DayOfWeek + 7) % 7);
		worker.dates.dateOfReceiptOfAvailableTraining = now.AddDays(1);
		worker.firstWages = worker.wages * Convert.ToInt32((worker.dates.dateOfReceiptOfSalary - now.Date).TotalDays) / 7f;
		data.workers.Add(worker);
		Save();
		AssignWorkersToStands();
		Singleton<Achievements>.Instance.AddAmountToAchievement(1, AchievementType.EmployWorker);
	}

	public void DismissWorker(Worker worker)
	{
		data.workers.Remove(worker);
		Save();
		AssignWorkersToStands();
		Singleton<Achievements>.Instance.AddAmountToAchievement(1, AchievementType.DismissWorker);
	}

	public bool CanBeTransferred(Worker worker, Stand stand)
	{
		return !worker.IsMaintenancePerson() && stand.WasBuilt() && WorkerWasEmployedOnStand(stand.standName, worker.shift) == null;
	}

	public void TransferWorker(Worker worker, Stand stand)
	{
		if (!CanBeTransferred(worker, stand))
		{
			return;
		}
		worker.standName = stand.standName;
		Save();
		AssignWorkersToStands();
	}

	// Wages, energy

	/// <summary>
	/// Weekly wages (DzialPersonalny.Pensje): the wages of every payday up to the date, the first one in proportion;
	/// the paydays move on past it.
	/// </summary>
	public int TakeWagesUntil(DateTime date)
	{
		int wages = 0;
		foreach (Worker worker in data.workers)
		{
			while (worker.dates.dateOfReceiptOfSalary <= date)
			{
				wages += worker.firstWages > 0f ? Convert.ToInt32(worker.firstWages) : worker.wages;
				worker.firstWages = 0f;
				worker.dates.dateOfReceiptOfSalary = worker.dates.dateOfReceiptOfSalary.AddDays(7);
			}
		}
		if (wages > 0)
		{
			Save();
			Singleton<Achievements>.Instance.AddAmountToAchievement(wages, AchievementType.Salary);
		}
		return wages;
	}

	/// <summary>
	/// A worker on his shift (and not in training) uses his energy up in one shift; off shift he regains it in
	/// eight hours (DzialPersonalny.IloscEnergii(8)).
	/// </summary>
	private void UpdateEnergy(Worker worker, float gameSeconds)
	{
		bool works = worker.shift == (int)Singleton<ProductionController>.Instance.shift && !worker.trains;
		worker.energy = Mathf.Clamp01(worker.energy + (works ? -1f : 1f) * gameSeconds / workTimeOnFullEnergyInSeconds);
	}

	private void AddAvailableTraining(Worker worker)
	{
		while (worker.dates.dateOfReceiptOfAvailableTraining <= Player.Instance.dateTime)
		{
			worker.availableTraining++;
			worker.dates.dateOfReceiptOfAvailableTraining = worker.dates.dateOfReceiptOfAvailableTraining.AddDays(1);
			Save();
		}
	}

	// Training (Statystyki)

	public bool CanBeTrained(Worker worker)
	{
		Characteristics c = worker.characteristics;
		bool allAtMax = c.accuracy >= c.maxAccuracy && c.speed >= c.maxSpeed && c.strength >= c.maxStrength;
		return !worker.IsMaintenancePerson() && !worker.trains && worker.availableTraining > 0 && !allAtMax;
	}

	public void StartTraining(Worker worker)
	{
		if (!CanBeTrained(worker))
		{
			return;
		}
		worker.trains = true;
		worker.training.startDate = Player.Instance.dateTime;
		worker.training.endDate = worker.training.startDate.AddHours(GetTrainingTimeInHours(worker.training.amountOfTrainingCompleted + 1));
		worker.training.trainingEffects = DrawTrainingEffects(worker);
		worker.training.reductionsByAdvertisement = 0;
		Save();
		Stand stand = Singleton<ProductionController>.Instance.stands.FirstOrDefault(x => x.worker == worker);
		if (stand != null)
		{
			StartCoroutine(stand.appearance.workerAnimation.StartLearningAnimation());
		}
		Singleton<PanelManager>.Instance.TryToRefreshPanel(Panel.Training);
		AnalyticsEvents.EventsManagerMethods.OnTrainingOfWorkerStarted(worker.training.amountOfTrainingCompleted + 1);
	}

	/// <summary>
	/// Each characteristic below its maximum rises with a chance of one half; when none was drawn, one of them rises.
	/// Wages rise unless the worker is loyal.
	/// </summary>
	private TrainingEffects DrawTrainingEffects(Worker worker)
	{
		Characteristics c = worker.characteristics;
		TrainingEffects effects = new TrainingEffects();
		effects.willAccuracyIncrease = Random.Range(0f, 1f) < 0.5f && c.accuracy < c.maxAccuracy;
		effects.willSpeedIncrease = Random.Range(0f, 1f) < 0.5f && c.speed < c.maxSpeed;
		effects.willStrengthIncrease = Random.Range(0f, 1f) < 0.5f && c.strength < c.maxStrength;
		if (!effects.willAccuracyIncrease && !effects.willSpeedIncrease && !effects.willStrengthIncrease)
		{
			List<int> below = new List<int>();
			if (c.accuracy < c.maxAccuracy) below.Add(0);
			if (c.speed < c.maxSpeed) below.Add(1);
			if (c.strength < c.maxStrength) below.Add(2);
			int drawn = below[Random.Range(0, below.Count)];
			effects.willAccuracyIncrease = drawn == 0;
			effects.willSpeedIncrease = drawn == 1;
			effects.willStrengthIncrease = drawn == 2;
		}
		effects.willWagesIncrease = worker.perk != Perks.Loyalty;
		return effects;
	}

	private void FinishTraining(Worker worker)
	{
		TrainingEffects effects = worker.training.trainingEffects;
		if (effects.willAccuracyIncrease)
		{
			worker.characteristics.accuracy += characteristicIncreaseAfterTraining;
		}
		if (effects.willSpeedIncrease)
		{
			worker.characteristics.speed += characteristicIncreaseAfterTraining;
		}
		if (effects.willStrengthIncrease)
		{
			worker.characteristics.strength += characteristicIncreaseAfterTraining;
		}
		if (effects.willWagesIncrease)
		{
			worker.wages = Mathf.RoundToInt(worker.wages * wagesIncreaseAfterTraining);
		}
		worker.availableTraining--;
		worker.training.amountOfTrainingCompleted++;
		worker.trains = false;
		Save();
		Singleton<Achievements>.Instance.AddAmountToAchievement(1, AchievementType.TrainingOfWorker);
		Characteristics c = worker.characteristics;
		if (c.accuracy == 100 && c.speed == 100 && c.strength == 100)
		{
			Singleton<Achievements>.Instance.AddAmountToAchievement(1, AchievementType.IdealWorker);
		}
		Stand stand = Singleton<ProductionController>.Instance.stands.FirstOrDefault(x => x.worker == worker);
		if (stand != null)
		{
			StartCoroutine(stand.appearance.workerAnimation.StopLearningAnimation());
			stand.StartAnimationOfProductionLine();
		}
		Singleton<PanelManager>.Instance.TryToRefreshPanel(Panel.Training);
	}

	/// <summary>
	/// Hours of the nth training (Statystyki.CzasSzkolenia): 5 minutes, then 1.55 times longer up to the 10th, 5 hours
	/// for the 11th and half an hour more for each next one.
	/// </summary>
	public float GetTrainingTimeInHours(int n)
	{
		if (n <= 1)
		{
			return 0.0833333f;
		}
		if (n <= 10)
		{
			return GetTrainingTimeInHours(n - 1) * 1.55f;
		}
		if (n == 11)
		{
			return 5f;
		}
		return GetTrainingTimeInHours(n - 1) + 0.5f;
	}

	/// <summary>
	/// Seconds of the game clock until the training ends.
	/// </summary>
	public float GetTrainingTimeLeft(Worker worker)
	{
		return Mathf.Max(0f, (float)(worker.training.endDate - Player.Instance.dateTime).TotalSeconds);
	}

	public string GetTrainingText(float timeLeft)
	{
		return LocalizationManager.GetTextTranslation("Trwa szkolenie:") + " " + DisplayedLeftTime.WithSquareBrackets(timeLeft);
	}

	/// <summary>
	/// Crystals to end the training at once (Statystyki.IloscKrysztalow): 2, 5 or 10 times the part of the training
	/// left, from 1 to 10.
	/// </summary>
	public int GetTrainingSkipPriceInCrystals(Worker worker)
	{
		int n = worker.training.amountOfTrainingCompleted + 1;
		int multiplier = n <= 6 ? 2 : (n <= 10 ? 5 : 10);
		float partLeft = (float)((worker.training.endDate - Player.Instance.dateTime).TotalHours / GetTrainingTimeInHours(n));
		return Mathf.Clamp(Convert.ToInt32(multiplier * partLeft), 1, 10);
	}

	public void SkipTrainingForCrystals(Worker worker)
	{
		if (!worker.trains || !Player.SubtractCrystals(GetTrainingSkipPriceInCrystals(worker)))
		{
			return;
		}
		FinishTraining(worker);
		AnalyticsEvents.EventsManagerMethods.OnTrainingTimeOfWorkerWasSkippedByPayingCrystals();
	}

	public bool CanReduceTrainingTimeByAdvertisement(Worker worker)
	{
		return worker.trains && worker.training.reductionsByAdvertisement < maxReductionsOfTrainingTimeByAdvertisement;
	}

	/// <summary>
	/// An advertisement takes 45% of the whole training off its end, twice a training at most.
	/// </summary>
	public void ReduceTrainingTimeByAdvertisement(Worker worker)
	{
		if (!CanReduceTrainingTimeByAdvertisement(worker))
		{
			return;
		}
		worker.training.endDate = worker.training.endDate.AddHours(-GetTrainingTimeInHours(worker.training.amountOfTrainingCompleted + 1) * reductionOfTrainingTimeByAdvertisement);
		worker.training.reductionsByAdvertisement++;
		Save();
		Singleton<PanelManager>.Instance.TryToRefreshPanel(Panel.Training);
		AnalyticsEvents.EventsManagerMethods.OnTrainingTimeOfWorkerWasSkippedByWatchingAdvertisement();
	}

	// Texts

	public Sprite GetWorkerSprite(Worker worker)
	{
		if (worker.IsMaintenancePerson())
		{
			return maintenancePersonSprite;
		}
		return worker.perk == Perks.Retiree ? retireeSprite : workerSprite;
	}

	public string GetTrainingInformation(Worker worker)
	{
		if (worker.IsMaintenancePerson())
		{
			return string.Empty;
		}
		return LocalizationManager.GetTextTranslation("Dostępne szkolenia:") + " " + worker.availableTraining;
	}

	public string GetPerkInformation(Worker worker)
	{
		string perk = worker.IsMaintenancePerson() ? maintenancePersonStandName : perkNames[(int)worker.perk];
		string information = LocalizationManager.GetTextTranslation("Cecha:") + " " + LocalizationManager.GetTextTranslation(perk);
		if (!worker.IsMaintenancePerson() && worker.perk == Perks.SpeedAtOneShift)
		{
			information += " +" + worker.perkSpeedAtOneShift.percent + "% (" + LocalizationManager.GetTextTranslation(((Shift)worker.perkSpeedAtOneShift.shift).ToString()) + ")";
		}
		return information;
	}

	public string GetWagesInformation(Worker worker, bool withTitle)
	{
		return (withTitle ? LocalizationManager.GetTextTranslation("Pensja:") + " " : string.Empty) + worker.Wages() + " " + Sprites.moneySprite;
	}
}
