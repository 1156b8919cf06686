/// <summary>
/// Tutorial steps in declared order, from entering a nick through stands, workers and cars to
/// company, production and bonuses.
/// </summary>
public enum TutorialStep {
	EnteringNick,
	BuildButton,
	BuildingOfStand1,
	RawMaterialAtStand,
	StandFinishedProduction,
	BuildingOfStand2,
	UpgradeButton,
	BuildingOfStand3,
	HumanResources,	
	SelectingWorker,	
	Shift,	
	RepairOfStand,
	WholeProductionLineWasBuilt,			
	CarWasProduced,	
	CarParked,				
	RawMaterials,	
	TrainingOfWorker,				
	Company,	
	Production,	
	Bonuses
}
