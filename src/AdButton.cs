/*
 * Keeps a Unity button enabled only while Ads reports an ad available, rechecking on each
 * adAvailabilityChanged event and disabling it when clicked.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class AdButton : MonoBehaviour {

	Button btn_main;

	void Start () {
		btn_main = GetComponent<Button> ();
		btn_main.onClick.AddListener (TaskOnClick);
		UpdateButton();
		EventManager.AddListener ("adAvailabilityChanged", UpdateButton);
	}

	void TaskOnClick(){
		// Stays disabled until the next adAvailabilityChanged event calls UpdateButton.
		btn_main.interactable = false;
	}

	void UpdateButton(){
		btn_main.interactable = Ads.Instance.IsAdAvailable();
	}

	void OnDestroy(){
		EventManager.RemoveListener ("adAvailabilityChanged", UpdateButton);
	}
}
