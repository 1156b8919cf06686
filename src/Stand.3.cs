/*
 * Drives one stand of a production line: it tracks the stand number, advances its level, runs a
 * timed build loop and passes balance, price and timing text to a linked StandUI. BuildNextStand
 * computes a total build time. A coroutine then adds upgradeAndBuildFrequency to the saved elapsed
 * time each tick until BuildingCompleted runs, which marks the data completed, sends analytics,
 * saves through Player and, in starting-production mode, keeps the line going. SetStandUI must be
 * called before any text or completion step, since those use standUI. The rest animates the
 * spending-money label through iTween parameter tables.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using TMPro;
using Analytics;

public class Stand : MonoBehaviour
{

	/// <summary>
	/// Position of the stand in the line; BuildNextStand increments it and IsFinalStand compares it
	/// with StandData.standsCount.
	/// </summary>
	public int number;

	private StandUI standUI;

	public StandData data = new StandData();

	#region links

	/// <summary>
	/// Supplies startBuyingTimeInSeconds, which is the base of the build time and also the delay
	/// between production-line checks.
	/// </summary>
	public StandJob job;

	/// <summary>
	/// Each entry gets SetTimeForBuilding in Awake, and its buildingTimeInSeconds is added to the
	/// build total of a stand that is not yet completed.
	/// </summary>
	public JobData[] jobs;

	/// <summary>
	/// Keeps WorkInBuildingProcess looping; BuildingCompleted clears it, so the loop ends after its
	/// next wait.
	/// </summary>
	public bool buildingInProgress;

	private float _finalBuildingTimeInSeconds;

	public GameObject animationEffectUpgradePrefab;

	#endregion


	private void Awake()
	{
		for (int i = 0; i < jobs.Length; i++) {
			this.jobs [i].SetTimeForBuilding (this);
		}
	}

	public void SetUpData(StandData sd)
	{
		data = sd;
	}

	public float finalBuildingTimeInSeconds{
		get
		{
			return _finalBuildingTimeInSeconds;
		}
	}

	public string GetFinishProductionTimeText(){
		// A passed time of exactly zero means the stand is ready, so the localized availability
		// token is shown instead of a duration.
		float timepassed = Singleton<ProductionController>.Instance.GetFinishProductionTimePassed (this.number, this.data);
		if (timepassed == 0) {
			return Singleton<Localization>.Instance.GetToken ("Stand available to use", "");
		}
		return Singleton<ProductionController>.Instance.ConvertSecondsToString (timepassed);
	}
	public string GetBalanceText()
	{
		return this.data.totalBalance.ToShortMoney();
	}

	public bool IsFinalStand()
	{
		return this.number == StandData.standsCount;
	}

	public void BuildNextStand(){
		// Order matters: number is incremented before SetLevel, so the data level equals the new
		// number, and before the build time is computed, because that time scales with number.
		this.number++;
		this.buildingInProgress = true;
		this.data.SetLevel (this.number);
		// The tutorial step runs only when the stand reaches level 1, is not yet completed and the
		// tutorial has already been finished.
		if (this.data.level == 1 && !this.data.completed && Singleton<Tutorial>.Instance.tutorialFinished) {
			StartCoroutine (FirstStandBuyProcessCoroutine());
		}
		CalculateFinalBuildingTimeText ();
		StartCoroutine(WorkInBuildingProcess());
	}

	void CalculateFinalBuildingTimeText()
	{
		// While buying, the existing start time is kept; otherwise the time is spread over the
		// stands, e.g. with 400 seconds per production time, 40 stands and number 3 it is 400 / 40
		// * 3 = 30.
		if (!this.data.buying) {
			job.startBuyingTimeInSeconds = Singleton<ProductionController>.Instance.secondsInOneProductionTime / StandData.StandCount * this.number;
		}
		this._finalBuildingTimeInSeconds = this.job.startBuyingTimeInSeconds;
		// An uncompleted stand counts the base time twice plus every job's build time: base 30
		// with jobs of 5 and 15 gives 30 + 30 + 20 = 80; a completed stand needs only 30.
		if (!this.data.completed) {
			this._finalBuildingTimeInSeconds += this.job.startBuyingTimeInSeconds;
			for (int i = 0; i < jobs.Length; i++) {
				this._finalBuildingTimeInSeconds += this.jobs [i].buildingTimeInSeconds;
			}
		}
		this.data.buildingTimePassed = 0;
	}

	IEnumerator WorkInBuildingProcess()
	{
		while (this.buildingInProgress) {
			// Elapsed time grows by the same amount as the wait below, so it follows real time in
			// upgradeAndBuildFrequency steps; the stored data is refreshed on every tick.
			this.data.buildingTimePassed += Singleton<ProductionController>.Instance.upgradeAndBuildFrequency;
			if (this.data.buildingTimePassed >= this.finalBuildingTimeInSeconds) {
				this.BuildingCompleted ();
			}
			Singleton<Player>.Instance.SaveStand (this.number, this.data);
			yield return new WaitForSeconds (Singleton<ProductionController>.Instance.upgradeAndBuildFrequency);
		}
	}

	IEnumerator FirstStandBuyProcessCoroutine()
	{
		// Waits one frame before asking ProductionController whether the tutorial may be shown.
		yield return null;
		if (Singleton<ProductionController>.Instance.canShowTutorial) {
			Singleton<Tutorial>.Instance.TryToShow (TutorialStep.StandFinishedProduction, null, 0f);
			if (IsFinalStand()) {
				Singleton<Tutorial>.Instance.TryToShow(TutorialStep.Parking,() => {
					Singleton<Tutorial>.Instance.ShowParkingFlashAnimation();
					return;
				}, 5f);
			}
		}
	}

	public void BuildingCompleted(){
		// Clearing the flag first keeps WorkInBuildingProcess from calling this again on later
		// ticks.
		this.buildingInProgress = false;
		this.standUI.ShowFlashBarNotification ();
		// Completion bookkeeping, the text refresh and the analytics run only on the first
		// completion; the save and the production-line step below run on every call.
		if (!this.data.completed) {
			this.data.SetAsCompleted ();
			SetText ();
			standUI.AnimateProductionSign ();
			if (number == 2) {
				Analytic.CallAnalyticEvent (EventSendOnce.SecondStandComleted);
			}
			if (number == 10) {
				Analytic.CallAnalyticEvent (EventSendOnce.TenStandComleted);
			}
			Analytic.CallAnalyticEvent (EventSendOnce.StandStatusChanged, true);
		}
		Singleton<Player>.Instance.SaveStand (this.number, this.data);
		if (Singleton<ProductionController>.Instance.isStartingProductionMode) {
			ContinueWorkOfProductionLine ();
		}
	}

	public void ContinueWorkOfProductionLine()
	{
		// Starting production ends when this stand is the one right after
		// standOfStopToContinueProduction; otherwise the check repeats through
		// ProductionProcessCoroutine every startBuyingTimeInSeconds until that holds.
		if (this.number - ProductionController.standOfStopToContinueProduction == 1) {
			Singleton<ProductionController>.Instance.FinishStartingProduction ();
		} else {
			StartCoroutine (ProductionProcessCoroutine (this.job.startBuyingTimeInSeconds));
		}
	}

	IEnumerator ProductionProcessCoroutine(float delay)
	{
		yield return new WaitForSeconds(delay);
		ContinueWorkOfProductionLine ();
	}

	#region standUI

	public void SetStandUI(StandUI v)
	{
		this.standUI = v;
		// A zero start time shows the production sign at once, so job must be assigned before this
		// call.
		if (this.job.startBuyingTimeInSeconds == 0) {
			this.standUI.ShowProductionSignAnimation ();
		}
	}

	public void SetText(string newValue = null){
		this.standUI.SetBalanceText (GetBalanceText (), true);
		this.standUI.SetCalendarBuyingPriceText (this.data.formattedBuyPrice);
		this.standUI.SetFinishProductionTimeText (GetFinishProductionTimeText ());
	}

	public void ShowSpendingMoneyAnimation()
	{
		iTween.Stop (this.standUI.spendingMoneyAnimationText.gameObject);
		iTween.Stop (this.standUI.spendingMoneyAnimationText.gameObject);
		// The label shows ProductionController's current spending amount; the 0.75-second callback
		// below asks BalanceController to reset that spending balance.
		this.standUI.spendingMoneyAnimationText.text = Singleton<ProductionController>.Instance._spendingAmount.ToShortMoney(false);
		Hashtable positionAnimation = this.GetMovementAnimation (0, -70, 25, 0);
		Hashtable scaleAnimation = this.GetScaleAnimation (1, 0f, 0f, 5, 25, 1f, 1.2f);
		Hashtable positionAnimation1 = this.GetMovementAnimation (25, 0, 75, -70);
		AnimationFinished positionAnimationCallback = ()=>{
			Singleton<BalanceController>.Instance.ResetSpendingBalanceForAnimation();
		}; 
		this.standUI.spendingMoneyAnimationText.gameObject.SetActive (true);
		iTween.ValueTo(this.standUI.spendingMoneyAnimationText.gameObject,positionAnimation);
		// Two tween parameter sets: the first targets 1.5 over 0.5 seconds and names a completion
		// handler on the label object; the second, started by animationCallback 0.1 seconds in,
		// targets 1.
		Hashtable scaleChangingAnimationParams1 = new Hashtable ();
		Hashtable scaleChangingAnimationParams2 = new Hashtable();
		scaleChangingAnimationParams2.Add ("time", 0.5f);
		scaleChangingAnimationParams2.Add ("to", 1f);

		scaleChangingAnimationParams1.Add ("time", 0.5f);

		scaleChangingAnimationParams1.Add ("oncomplete", "Stand.ScaleChangingAnimationCallback");
		scaleChangingAnimationParams1.Add ("to", 1.5f);
		scaleChangingAnimationParams1.Add ("oncompletetarget", this.standUI.spendingMoneyAnimationText.gameObject);

		
		Hashtable fadeNormalizationAnimation = this.GetFadeAnimation (25, 0f, 1f);
		Hashtable fadeRestoreAnimation = this.GetFadeAnimation (50, 1f, 0f);
		AnimationFinished animationCallback = () => {
			iTween.ValueTo (this.standUI.spendingMoneyAnimationText.gameObject, scaleChangingAnimationParams2);
		};
		iTween.ValueTo (this.standUI.spendingMoneyAnimationText.gameObject, fadeNormalizationAnimation); 
		iTween.ValueTo(this.standUI.spendingMoneyAnimationText.gameObject,scaleChangingAnimationParams1);
		iTween.ValueTo(this.standUI.spendingMoneyAnimationText.gameObject,scaleAnimation);
		iTween.ValueTo(this.standUI.spendingMoneyAnimationText.gameObject,fadeRestoreAnimation);
		iTween.ValueTo(this.standUI.spendingMoneyAnimationText.gameObject,positionAnimation1);
		StartCoroutine (WaitForAction(0.1f,animationCallback)); 
		StartCoroutine (WaitForAction(0.75f, positionAnimationCallback));
	}

	IEnumerator WaitForAction(float timeout, AnimationFinished callback)
	{
		yield return new WaitForSeconds (timeout);
		callback ();
	}


	#region animations



	/// <summary>
	/// timeout becomes the outer delay, while delayTime, scaleTime1 and scaleTime2 go into a nested
	/// table stored under onupdate as its delay, time and to.
	/// </summary>
	Hashtable GetScaleAnimation(float timeout, float from, float to, float time, float delayTime, float scaleTime1, float scaleTime2)
	{
		Hashtable ht = new Hashtable ();
		ht.Add ("from", from);
		ht.Add ("to", to);
		ht.Add ("delay", timeout);
		ht.Add ("time", time);
		Hashtable scaleChangingAnimationParams = new Hashtable ();
		scaleChangingAnimationParams.Add ("time", scaleTime1);
		scaleChangingAnimationParams.Add("delay",delayTime);
		scaleChangingAnimationParams.Add ("to", scaleTime2);
		ht.Add("onupdate",scaleChangingAnimationParams);
		return ht;
	}

	Hashtable GetMovementAnimation(float timeout,float from, float to, float time)
	{
		Hashtable ht = new Hashtable ();
		ht.Add ("from", from);
		ht.Add ("to", to);
		ht.Add ("delay", timeout);
		ht.Add ("time", time);
		return ht;
	}

	/// <summary>
	/// Every fade lasts one second; only its start delay and value range change.
	/// </summary>
	Hashtable GetFadeAnimation(float timeout, float from, float to)
	{
		Hashtable ht = new Hashtable ();
		ht.Add ("from", from);
		ht.Add ("to", to);
		ht.Add ("delay", timeout);
		ht.Add ("time", 1f);
		return ht;
	}
	#endregion
	#endregion
}
