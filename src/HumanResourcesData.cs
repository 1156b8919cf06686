/*
 * Saved state of the workforce: hired workers, current offers, when new offers appear, and the id
 * last given out.
 */
using System;
using System.Collections.Generic;

public class HumanResourcesData
{
	public List<Worker> workers = new List<Worker>();
	public List<Worker> workerOffers = new List<Worker>();
	public DateTime timeWhenNewWorkerOffersWillAppear;
	public List<int> workersForWhomFlashAnimationWasShown = new List<int>();
	public int lastWorkerId;
}
