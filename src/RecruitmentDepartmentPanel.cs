/*
 * Shows the hiring panel for the selected stand. ShowPanel asks PanelManager to open it with three
 * callbacks. The first callback wires the ad and crystal buttons that replace the offered workers,
 * starts the refresh countdown and fills one card per child of "Workers" from the given list. The
 * second callback refills the cards from HumanResources and plays the replace animation. The close
 * callback hides the tutorial step and reopens AllWorkersPanel. The countdown reads the offer time
 * stored in HumanResources.data.
 */
using System;
using I2.Loc;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
#pragma warning disable 0219
#pragma warning disable 1591

public class RecruitmentDepartmentPanel : Singleton<RecruitmentDepartmentPanel>
{
	[HideInInspector] public int workers = 4;
	[HideInInspector] public Animator replaceWorkersAnimation;
	/// <summary>
	/// Subtracts the current UTC time from the stored offer time, so the result turns negative once
	/// that time has passed, for example -90 when it passed 90 seconds ago.
	/// </summary>
	private float TimeLeftToRefreshListOfWorkers()
	{
		return (float)(HumanResources.data.timeWhenNewWorkerOffersWillAppear - DateTime.UtcNow).TotalSeconds;
	}
	
	public IEnumerator PlayReplaceWorkersAnimation()
	{
		// The bool is set and then cleared after 0.5 seconds so the animator sees a short pulse.
		// replaceWorkersAnimation is only assigned in ShowPanel's first callback, so that must
		// have run first.
		replaceWorkersAnimation.SetBool("Replace workers",true);
		yield return new WaitForSeconds(0.5f);
		replaceWorkersAnimation.SetBool("Replace workers",false);
	}

	public void ShowPanel(List<Worker> workers)
	{
		PanelManager.Instance.ShowPanel(gameObject, "Dział zatrudnienia", Background.Dark, Panel.RecruitmentDepartment, false, null, delegate(GameObject _g)
		{
			// The prefix is added for every stand name except "Konserwator", and the joined string
			// is then translated as a single key.
			_g.transform.Find("Title").GetComponent<TextMeshProUGUI>().text = I2.Loc.LocalizationManager.GetTextTranslation((HumanResources.Instance.selectedStandName!="Konserwator" ? "Stanowisko - " : "") + HumanResources.Instance.selectedStandName);
			replaceWorkersAnimation = _g.GetComponent<Animator>();
			_g.transform.Find("Replace workers advertisement").GetComponent<Button>().onClick.AddListener(delegate
			{
				Ads.Instance.ShowAd(delegate
				{
					HumanResources.Instance.ReplaceWorkersAdvertisement();
				}, true);
			});
			Button replaceWorkersInCrystalsButton = _g.transform.Find("Replace workers currency").GetComponent<Button>();
			replaceWorkersInCrystalsButton.onClick.AddListener(delegate
			{
				HumanResources.Instance.ReplaceWorkersCrystals();
			});
			// The PayButton is set to the same price that the next line writes on the label.
			PayButton replaceWorkersInCrystalsPayButton = replaceWorkersInCrystalsButton.gameObject.AddComponent<PayButton>();

			
			
			replaceWorkersInCrystalsPayButton.transform.Find("Text").GetComponent<TextMeshProUGUI>().text = HumanResources.Instance.replaceWorkersPriceInCrystals.ToString()+" "+Sprites.crystalsSprite;
			replaceWorkersInCrystalsPayButton.SetTypeAndPrice(PayButtonType.Crystals, HumanResources.Instance.replaceWorkersPriceInCrystals);
		
		
			
			TextMeshProUGUI text = _g.transform.Find("Employee list will be refreshed in").GetComponent<TextMeshProUGUI>();
			// The coroutine ends by itself once the label becomes null, for example when its
			// object is destroyed.
			StartCoroutine(UpdateNewWorkersInformation(text));
			WorkerInformationInPanel(workers, _g);
			Tutorial.Instance.TryToShow(TutorialStep.SelectingWorker, null, 0f);
		}, delegate(GameObject _g)
		{
			WorkerInformationInPanel(HumanResources.Instance.GetWorkersForStandAndShift(), _g);
			StartCoroutine(PlayReplaceWorkersAnimation());
		}, null, null, delegate
		{
			Tutorial.Instance.TryToHide(TutorialStep.SelectingWorker);
			AllWorkersPanel.Instance.ShowPanel(false);
		}, false, false);
	}
	
	void WorkerInformationInPanel(List<Worker> workers, GameObject _g)
	{
		// Each card's sibling index selects workers[i], so the list needs at least as many entries
		// as there are cards; otherwise the List indexer throws.
		foreach (Transform tr in _g.transform.Find("Workers"))
		{
			int i = tr.GetSiblingIndex();
			tr.transform.Find("Image/Worker image").GetComponent<Image>().sprite = HumanResources.Instance.GetWorkerSprite(workers[i]);
			GameObject information = tr.transform.Find("Information").gameObject;
			information.transform.Find("Worker name").GetComponent<Text>().text = workers[i].name;
			information.transform.Find("Available training").GetComponent<Text>().text = HumanResources.Instance.GetTrainingInformation(workers[i]);
			information.transform.Find("Perk").GetComponent<TextMeshProUGUI>().text = HumanResources.Instance.GetPerkInformation(workers[i]);
			information.transform.Find("Wages").GetComponent<TextMeshProUGUI>().text = HumanResources.Instance.GetWagesInformation(workers[i],true);
			Button hire = tr.transform.Find("Employ").gameObject.GetComponent<Button>();
			// Cards are refilled by the second callback, so old listeners are cleared first;
			// stacked listeners would each call EmployWorker on one click.
			hire.onClick.RemoveAllListeners();
			hire.onClick.AddListener(delegate
			{
				// Because i is declared inside the loop, each closure keeps its own card's index.
				HumanResources.Instance.EmployWorker(workers[i]);
				PanelManager.Instance.TryToClosePanel(Panel.RecruitmentDepartment);
			});
			if (workers[i].hiredByPayingCrystals)
			{
				hire.transform.Find("Text").GetComponent<TextMeshProUGUI>().text = LocalizationManager.GetTextTranslation("Zatrudnij") +" "+HumanResources.Instance.hiringWorkerPriceInCrystals.ToString()+" "+ Sprites.crystalsSprite;
				PayButton payButton = hire.gameObject.AddComponent<PayButton>();
				payButton.SetTypeAndPrice(PayButtonType.Crystals, HumanResources.Instance.hiringWorkerPriceInCrystals);
			}
		}
	}
	
	IEnumerator UpdateNewWorkersInformation(TextMeshProUGUI text)
	{
		// The replacement coroutine is given the seconds left at the moment the countdown starts.
		StartCoroutine(HumanResources.Instance.ReplaceWorkers(TimeLeftToRefreshListOfWorkers()));
		string description = I2.Loc.LocalizationManager.GetTextTranslation("Lista pracowników zostanie odświeżona za:");
		while (text != null)
		{
			// Each tick recomputes the time from the stored UTC value instead of counting down, so
			// the label stays correct after pauses.
			text.text = description+" "+ DisplayedLeftTime.WithoutSquareBrackets(TimeLeftToRefreshListOfWorkers());
			yield return new WaitForSeconds(HumanResources.Instance.updateUIFrequency);
		}
	}
}
