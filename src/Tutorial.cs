/*
 * Runs a one-time, step-by-step tutorial. Gameplay code calls TryToShow with a step; the step
 * appears only if tutorials are not skipped, no other step is open, the step was not shown before
 * and it passes ShouldShowStep. A shown step can open an assistant bubble and a hand animation,
 * and it tracks the objects it spawned. TryToHide, Skip or the bubble's own buttons destroy those
 * objects, record the step as shown and save the tutorial data through Player. While a step is
 * open, tutorialIsVisible blocks every other step.
 */
using System.Linq;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using I2.Loc;
using TMPro;
using UnityEngine.UI;

public class Tutorial : Singleton<Tutorial>
{
	[HideInInspector]
	public bool assistantIsVisible;
	[SerializeField]
	public GameObject containerForSpriteRendererAnimation;
	[SerializeField]
	public List<Button> disabledButtons;
	[SerializeField]
	public List<Image> disabledButtonImages;
	[SerializeField]
	public GameObject skipButton;

	/// <summary>
	/// Every object spawned for the open step, such as the hand animation, the assistant and the
	/// parking flash. TryToHide destroys them all at once.
	/// </summary>
	private readonly List<GameObject> objectToRemoveWithNextStep = new List<GameObject>();
	/// <summary>
	/// Grey tint for disabled buttons and images. isEnableColor restores them to plain white.
	/// </summary>
	private Color isNotEnableColor = new Color(0.8f, 0.8f, 0.8f);
	private Color isEnableColor = new Color(1, 1, 1);

	private Animator animatorOfSHiftText;

	//there are all steps for tutorial
	private List<TutorialMessageData> tutorialStepsData;

	//Current tutorial data from player
	TutorialData tutorialData;
	//Flag to lock the stage until I close it
	private bool tutorialIsVisible = false;

	/// <summary>
	/// The step that is open now, or the last one shown. TryToHide and the assistant's buttons
	/// compare against its name.
	/// </summary>
	private TutorialMessageData currentTutorialMessageData;

	private void Start()
	{
		// TryToShow may call Start before Unity does. This guard stops the step list and animator
		// from being built a second time.
		if (tutorialData != null)
		{
			return;
		}

		//getting current tutorial step
		tutorialData = Player.Instance.tutorialData;

		animatorOfSHiftText = Singleton<TopBar>.Instance.shift.GetComponent<Animator>();

		//set all tutorial steps

		tutorialStepsData = new List<TutorialMessageData>();
		// TryToShow looks steps up by name, so each step needs an entry here. Entries with an
		// empty message get no assistant bubble, only the hand animation type given.
		tutorialStepsData.Add(new TutorialMessageData(TutorialStep.EnteringNick, "", AdditionalAnimationType.SpriteRenderer));
		tutorialStepsData.Add(new TutorialMessageData(TutorialStep.BuildButton, "", AdditionalAnimationType.Image));
		tutorialStepsData.Add(new TutorialMessageData(TutorialStep.BuildingOfStand1, "Brawo! \n Wybudowałeś swoje pierwsze stanowisko. Aktualnie nie ma surowców w magazynie. \n Kliknij w guzik, aby w szybki sposób uzupełnić ten surowiec.", AdditionalAnimationType.SpriteRenderer));
		tutorialStepsData.Add(new TutorialMessageData(TutorialStep.RawMaterialAtStand, "Aktualnie nie posiadasz pracowników więc musisz radzić sobie sam - klikaj na surowiec, aby przekształcić go w półprodukt.", AdditionalAnimationType.SpriteRenderer));
		tutorialStepsData.Add(new TutorialMessageData(TutorialStep.StandFinishedProduction, "Brawo! \n Wyprodukowałeś pierwszy podzespół. Zaraz po zjechaniu z linii produkcyjnej zostanie on sprzedany. Na parking będą wjeżdżać tylko w pełni wyprodukowane samochody. \n Kontynuuj budowę podzespołów, aby zarobić na kolejne stanowisko.", AdditionalAnimationType.Null));
		tutorialStepsData.Add(new TutorialMessageData(TutorialStep.BuildingOfStand2, "Każde stanowisko ma indywidualny surowiec, który jest potrzebny do rozwinięcia półproduktu - pamiętaj, aby nigdy ich nie zabrakło.", AdditionalAnimationType.Image));
		tutorialStepsData.Add(new TutorialMessageData(TutorialStep.UpgradeButton, "W tym miejscu możesz modernizować swoje budynki.", AdditionalAnimationType.Null));
		tutorialStepsData.Add(new TutorialMessageData(TutorialStep.BuildingOfStand3, "Pora na zatrudnienie pierwszego pracownika.", AdditionalAnimationType.Image));
		tutorialStepsData.Add(new TutorialMessageData(TutorialStep.HumanResources, "Każdy dzień ma trzy zmiany - każda symbolizowana jest inną ikonką pory dnia. Zwróć uwagę na którą zmianę zatrudniasz pracownika, ponieważ będzie pracował tylko w wyznaczonej dla niego porze. ", AdditionalAnimationType.Image));
		tutorialStepsData.Add(new TutorialMessageData(TutorialStep.SelectingWorker, "Cecha pracownika oznacza jego mocne strony. Weź je pod uwagę przeglądając listę kandydatów.", AdditionalAnimationType.Image));
		tutorialStepsData.Add(new TutorialMessageData(TutorialStep.Shift, "Pamiętaj, że podczas zmian na których nie ma przypisanych pracowników linia produkcyjna nie będzie pracowała automatycznie.", AdditionalAnimationType.Null));
		tutorialStepsData.Add(new TutorialMessageData(TutorialStep.RepairOfStand, "Stanowisko wymaga przeglądu, napraw je sam lub zatrudnij konserwatora w dziale personalnym.", AdditionalAnimationType.SpriteRenderer));
		tutorialStepsData.Add(new TutorialMessageData(TutorialStep.WholeProductionLineWasBuilt, "Brawo! \n Zbudowałeś całą linię produkcyjną. Spróbuj wyprodukować swój pierwszy samochód. \n Pamiętaj, aby pilnować stan surowców na każdym stanowisku!", AdditionalAnimationType.Null));
		tutorialStepsData.Add(new TutorialMessageData(TutorialStep.CarWasProduced, "Wyprodukowane auta będą trafiać na parking. Modernizuj go, aby zwiększać jego pojemność.", AdditionalAnimationType.Null));
		tutorialStepsData.Add(new TutorialMessageData(TutorialStep.CarParked, "Poczekaj chwilę, a na pewno znajdzie się kupiec. Możesz przyśpieszyć sprzedaż klikając tutaj.", AdditionalAnimationType.SpriteRenderer));
		tutorialStepsData.Add(new TutorialMessageData(TutorialStep.RawMaterials, "Tutaj możesz monitorować stan swoich surowców oraz dokupić je na zapas.", AdditionalAnimationType.Null));
		tutorialStepsData.Add(new TutorialMessageData(TutorialStep.TrainingOfWorker, "Gdy pracownik nabierze doświadczenia można wysłać go na szkolenie. Pamiętaj, że w czasie jego trwania nie będzie mógł pracować.", AdditionalAnimationType.Null));
		tutorialStepsData.Add(new TutorialMessageData(TutorialStep.Company, "Dołącz do istniejącej spółki lub zostań prezesem własnej. Spółka to wiele korzyści (bonusy, czat, zadania spółki).", AdditionalAnimationType.Null));
		tutorialStepsData.Add(new TutorialMessageData(TutorialStep.Production, "Możesz tutaj ulepszyć produkowany samochód lub zlecić badanie nowego modelu. Niektóre z modeli wymagają \"prestiż\" - możesz go zdobyć dobrze rozwijając firmę i sprzedając ją zainteresowanemu kupcowi.", AdditionalAnimationType.Null));
		tutorialStepsData.Add(new TutorialMessageData(TutorialStep.Bonuses, "Tutaj możesz wydać swoje kryształy. Pamiętaj, że tylko bonusy permanentne zostaną z tobą na stałe - nawet po prestiżu", AdditionalAnimationType.Null));

		// Waits one frame before the first step. The button lockout passed to it runs only if
		// TryToShow actually opens that step.
		StartCoroutine(TryToShowFirstTutorialInNextFrame());
	}

	private IEnumerator TryToShowFirstTutorialInNextFrame()
	{
		yield return null;
		TryToShow(TutorialStep.EnteringNick, delegate
		{
			UpdateButtons(false);
		});
	}

	/// <summary>
	/// Used with StartCoroutine by callers that want a step to appear half a second after an event.
	/// The same checks in TryToShow still apply.
	/// </summary>
	public IEnumerator TryToShowWithDelay(TutorialStep step)
	{
		yield return new WaitForSeconds(0.5f);
		TryToShow(step);
	}

	/// <summary>
	/// Waits half a cycle (0.9625 s), then restarts the progress bar animation every 1.925 s. It
	/// stops by itself once the open step is hidden.
	/// </summary>
	public IEnumerator ShowStandWorkAnimation(StandAppearance startappear)
	{
		float animationTime = 1.925f;
		float halfOfAnimationTime = animationTime / 2f;
		yield return new WaitForSeconds(halfOfAnimationTime);
		while (tutorialIsVisible)
		{
			startappear.progressbar.StartAnimation();
			yield return new WaitForSeconds(animationTime);
		}
	}

	/// <summary>
	/// Only the first Count(disabledButtons) − Count(disabledButtonImages) buttons get their colour
	/// changed. For example, with 5 buttons and 2 images, buttons 1–3 are tinted and buttons 4–5
	/// only change interactable. Every image in disabledButtonImages is then tinted directly.
	/// </summary>
	public void UpdateButtons(bool enable)
	{
		int index = 0;
		foreach (Button button in disabledButtons)
		{
			index++;
			if (enable)
			{
				EnableButton(button, index <= disabledButtons.Count - disabledButtonImages.Count);
			} else {
				// DisableButton does nothing once the tutorial is skipped, so this branch has no
				// effect after Skip.
				DisableButton(button, index <= disabledButtons.Count - disabledButtonImages.Count);
			}
		}

		foreach (Image image in disabledButtonImages)
		{
			image.color = enable ? this.isEnableColor : this.isNotEnableColor;
		}
	}

	public void TryToShow(TutorialStep step, UnityEngine.Events.UnityAction action = null, float delay = 0)
	{
		// Lets TryToShow work even if it is called before this component's Start has run.
		if (tutorialData == null)
		{
			Start();
		}

		// A step is refused while another step is open. It is not queued, so the caller must
		// request it again later.
		if (tutorialData.skip || tutorialIsVisible || tutorialData.shownTutorials.Contains(step) || !ShouldShowStep(step))
		{
			return;
		}

		// Set before spawning anything. This blocks any nested TryToShow until TryToHide clears
		// it.
		tutorialIsVisible = true;
		skipButton.SetActive(true);
		currentTutorialMessageData = tutorialStepsData.FirstOrDefault(x => x.name == step);
		bool hasMessage = currentTutorialMessageData.message != string.Empty;
        if (hasMessage) {
			// The bubble appears after the delay, but assistantIsVisible becomes true at once.
			StartCoroutine(ShowAssistant(delay));
			assistantIsVisible = true;
        }

		if (currentTutorialMessageData.name == TutorialStep.EnteringNick)
		{
			UpdateButtons(false);
		}

		GameObject deleteAfterAnimation = null;
		if (currentTutorialMessageData.additionalAnimationType == AdditionalAnimationType.SpriteRenderer)
		{
			// The hand prefab is parented under the sprite container or under this object,
			// depending on the step's animation type. It then plays the state named after the step
			// plus " Tutorial hand".
			deleteAfterAnimation = (GameObject)Instantiate(Resources.Load("Animations/Tutorial hand sprite renderer"), containerForSpriteRendererAnimation.transform);
		}
		else if (currentTutorialMessageData.additionalAnimationType == AdditionalAnimationType.Image)
		{
			deleteAfterAnimation = (GameObject)Instantiate(Resources.Load("Animations/Tutorial hand image"), this.transform);
		}

		if (deleteAfterAnimation != null)
		{
			deleteAfterAnimation.GetComponent<Animator>().Play(currentTutorialMessageData.name.ToString() + " Tutorial hand");
			this.objectToRemoveWithNextStep.Add(deleteAfterAnimation);
		}

		// The optional callback runs only when the step really opens.
		if (action != null)
		{
			action();
		}
	}

	/// <summary>
	/// BuildingOfStand3 is suppressed once HumanResources has been shown. This covers a player who
	/// already opened human resources before building the third stand.
	/// </summary>
	private bool ShouldShowStep(TutorialStep step) {
        return !(step == TutorialStep.BuildingOfStand3 && tutorialData.shownTutorials.Contains(TutorialStep.HumanResources));
	}

	/// <summary>
	/// The flash lasts until the current step is hidden, because it is tracked with that step's
	/// objects.
	/// </summary>
	public void ShowParkingFlashAnimation()
	{
		GameObject flachAnimation = (GameObject)Instantiate(Resources.Load("Animations/Parking flash"), containerForSpriteRendererAnimation.transform);
		this.objectToRemoveWithNextStep.Add(flachAnimation);
	}

	/// <summary>
	/// Saves the skip flag before hiding, so later TryToShow calls return early. It then unlocks
	/// all tutorial-disabled buttons.
	/// </summary>
	public void Skip()
	{
		tutorialData.skip = true;
		Player.Instance.SaveTutorial(tutorialData);
		TryToHide(currentTutorialMessageData.name);
		UpdateButtons(true);
	}

	/// <summary>
	/// Both click handlers read currentTutorialMessageData when clicked, not when the bubble is
	/// created. A click therefore hides whichever step is current at that moment.
	/// </summary>
	private IEnumerator ShowAssistant(float delay)
	{
		yield return new WaitForSeconds(delay);
		//instance assistant
		GameObject assistant = (GameObject)Instantiate(Resources.Load("Animations/Assistant animation"), this.transform);
		//get text component of assistant message
		GameObject text = assistant.transform.Find("Message").gameObject;
		//set message of assistant
		text.GetComponent<TextMeshProUGUI>().text = LocalizationManager.GetTextTranslation(currentTutorialMessageData.message);

		//add close button to defalt assistant
		text.AddComponent<Button>().onClick.AddListener(delegate
		{
			TryToHide(currentTutorialMessageData.name);
		});

		//add close button to assistant
		assistant.transform.Find("Close").GetComponent<Button>().onClick.AddListener(delegate
		{
			TryToHide(currentTutorialMessageData.name);
		});

		//assistant get to objects for remove with next step
		this.objectToRemoveWithNextStep.Add(assistant);
	}

	//save current step and remove all objects (animations and assistant)
	public void TryToHide(TutorialStep step)
	{
		// Hiding a step that is not the current one does nothing. Each step can therefore close
		// only its own objects, and it is recorded only once it is really shown.
		if (currentTutorialMessageData != null && currentTutorialMessageData.name == step)
		{
			for (int i = 0; i < this.objectToRemoveWithNextStep.Count; i++)
			{
				Destroy(this.objectToRemoveWithNextStep[i]);
			}

			this.objectToRemoveWithNextStep.Clear();
			tutorialIsVisible = false;
			skipButton.SetActive(false);
			// Recording the step here is what makes TryToShow refuse it from now on, including
			// after a reload, because the data is saved.
			tutorialData.shownTutorials.Add(step);
			Player.Instance.SaveTutorial(tutorialData);
			assistantIsVisible = false;

			// Closing the Shift step also stops the pulsing shift text.
			// StartOrStopShiftAnimation(true) is expected to be called from elsewhere.
			if (step == TutorialStep.Shift)
			{
				StartOrStopShiftAnimation(false);
			}
		}
	}

	//Start or stop blink shift (next day) text after picking in human resources
	public void StartOrStopShiftAnimation(bool state)
	{
		animatorOfSHiftText.SetBool("Pulse", state);
	}

	/// <summary>
	/// Has no effect after the tutorial is skipped, so skipped players never get locked buttons.
	/// </summary>
	public void DisableButton(Button button, bool setColorToDark)
	{
		if (!tutorialData.skip)
		{
			button.interactable = false;
			if (setColorToDark)
			{
				button.GetComponent<Image>().color = this.isNotEnableColor;
			}
		}
	}

	/// <summary>
	/// Unlike DisableButton, this ignores the skip flag and always makes the button interactable.
	/// </summary>
	public void EnableButton(Button button, bool setColorToLight)
	{
		button.interactable = true;
		if (setColorToLight)
		{
			button.GetComponent<Image>().color = this.isEnableColor;
		}
	}
}
