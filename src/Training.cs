/*
 * One training: start and end times, its effects, completed count and advertisement reductions.
 */
using System;

public struct Training {	
	public DateTime startDate;
	public DateTime endDate;
	public TrainingEffects trainingEffects;
	public int amountOfTrainingCompleted;
	public int reductionsByAdvertisement;
}
