/// <summary>
/// Kinds of achievement progress, from taps, money and fans to workers, buildings, days and salary.
/// </summary>
public enum AchievementType {
	Tap,
	Money,
	Crystals,
	Achievement,
	Fans,
	Prestige,
	DailyLogin,
	Task,
	SellCar,
	PowerUp,
	JoinCompany,
	Chat,
	IdealWorker,
	IdealCar,
	DismissWorker,
	EmployWorker,
	ProductionLine,
	BuildCar,
	Storehouse,
	Stand,
	Parking,
	CompanyTask,
	TrainingOfWorker,
	Days,
	Salary
}
