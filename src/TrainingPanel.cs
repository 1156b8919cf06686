/*
 * ShowPanel stores the worker in a field and asks PanelManager to show the panel. SetupPanel is
 * passed as the setup callback and RefreshPanel as the refresh callback, and both read that field.
 * SetupPanel fills in the worker's texts and sliders, then shows either the Train button or the
 * in-progress block, depending on worker.trains. While training runs, a coroutine on this
 * singleton rewrites the time left until the training ends or the label is destroyed.
 */
using System.Collections;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Training of a worker: his characteristics, the training to start, and while it lasts the time left, which
/// crystals end at once and an advertisement shortens.
/// </summary>
public class TrainingPanel : Singleton<TrainingPanel>
{
	/// <summary>
	/// ShowPanel sets this before the panel manager calls SetupPanel or RefreshPanel; neither
	/// callback gets the worker as an argument.
	/// </summary>
	private Worker workerInTraining;

	public void ShowPanel(Worker worker)
	{
		workerInTraining = worker;
		Singleton<PanelManager>.Instance.ShowPanel(gameObject, "Szkolenie", Background.Small, Panel.Training, false, null, SetupPanel, RefreshPanel, null, null, null, false, false);
		Singleton<Tutorial>.Instance.TryToShow(TutorialStep.TrainingOfWorker, null, 0f);
	}

	private void RefreshPanel(GameObject panel)
	{
		// A refresh closes the panel and shows it again, so SetupPanel runs once more and reads
		// the worker's current state.
		Singleton<PanelManager>.Instance.TryToClosePanel(Panel.Training);
		ShowPanel(workerInTraining);
	}

	private void SetupPanel(GameObject panel)
	{
		Worker worker = workerInTraining;
		HumanResources humanResources = Singleton<HumanResources>.Instance;
		panel.transform.Find("Worker name").GetComponent<Text>().text = worker.name;
		panel.transform.Find("Available training").GetComponent<TextMeshProUGUI>().text = humanResources.GetTrainingInformation(worker);
		panel.transform.Find("Wages").GetComponent<TextMeshProUGUI>().text = humanResources.GetWagesInformation(worker, true);
		SetCharacteristic(panel.transform.Find("Accuracy"), "Precyzyjność", worker.characteristics.accuracy, worker.characteristics.maxAccuracy);
		SetCharacteristic(panel.transform.Find("Speed"), "Szybkość", worker.characteristics.speed, worker.characteristics.maxSpeed);
		SetCharacteristic(panel.transform.Find("Strength"), "Wytrzymałość", worker.characteristics.strength, worker.characteristics.maxStrength);

		Button train = panel.transform.Find("Train").GetComponent<Button>();
		// Only one of the Train button and the in-progress block is active, chosen by
		// worker.trains.
		train.gameObject.SetActive(!worker.trains);
		train.interactable = humanResources.CanBeTrained(worker);
		// The next training is number completed + 1, and its hours are turned into seconds. For
		// example, after 2 trainings level 3 is asked; if that takes 1.5 hours, the label shows
		// 5400 seconds.
		float trainingTime = humanResources.GetTrainingTimeInHours(worker.training.amountOfTrainingCompleted + 1) * 3600f;
		train.transform.Find("Text").GetComponent<TextMeshProUGUI>().text = LocalizationManager.GetTextTranslation("Szkól") + " " + DisplayedLeftTime.WithSquareBrackets(trainingTime);
		train.onClick.AddListener(() => humanResources.StartTraining(worker));

		GameObject inProgress = panel.transform.Find("Training in progress").gameObject;
		inProgress.SetActive(worker.trains);
		if (worker.trains)
		{
			int price = humanResources.GetTrainingSkipPriceInCrystals(worker);
			Button skip = inProgress.transform.Find("Skip").GetComponent<Button>();
			skip.transform.Find("Text").GetComponent<TextMeshProUGUI>().text = LocalizationManager.GetTextTranslation("Pomiń") + " " + price + " " + Sprites.crystalsSprite;
			// The PayButton gets the same crystal price that the label shows.
			skip.gameObject.AddComponent<PayButton>().SetTypeAndPrice(PayButtonType.Crystals, price);
			skip.onClick.AddListener(() => humanResources.SkipTrainingForCrystals(worker));

			Button advertisement = inProgress.transform.Find("Advertisement").GetComponent<Button>();
			advertisement.interactable = humanResources.CanReduceTrainingTimeByAdvertisement(worker);
			// The time is cut only in the callback handed to ShowAd, not when the button is
			// tapped.
			advertisement.onClick.AddListener(() => Singleton<Ads>.Instance.ShowAd(() => humanResources.ReduceTrainingTimeByAdvertisement(worker), true));
			// The coroutine runs on this component, not on the panel. It stops by itself once the
			// label is destroyed, because Unity compares destroyed objects equal to null, or once
			// worker.trains turns false.
			StartCoroutine(UpdateTrainingTime(worker, inProgress.transform.Find("Time left").GetComponent<TextMeshProUGUI>()));
		}
	}

	private void SetCharacteristic(Transform characteristic, string title, int value, int maxValue)
	{
		// The title reads as the translated name, then value/maxValue, for example "3/5". The
		// slider gets only the value, and its range is left as it is.
		characteristic.Find("Title").GetComponent<TextMeshProUGUI>().text = LocalizationManager.GetTextTranslation(title) + " " + value + "/" + maxValue;
		characteristic.Find("Value").GetComponent<Slider>().value = value;
	}

	private IEnumerator UpdateTrainingTime(Worker worker, TextMeshProUGUI text)
	{
		while (text != null && worker.trains)
		{
			text.text = Singleton<HumanResources>.Instance.GetTrainingText(Singleton<HumanResources>.Instance.GetTrainingTimeLeft(worker));
			// The wait uses updateUIFrequency in scaled seconds, as WaitForSeconds does.
			yield return new WaitForSeconds(Singleton<HumanResources>.Instance.updateUIFrequency);
		}
	}
}
