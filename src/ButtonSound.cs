/*
 * Plays UI sounds for a button: a click plays a close or press sound, and pointer-down on a
 * non-interactable button plays a disabled sound. A click flag, cleared after 0.2 seconds or on
 * enable, suppresses that disabled sound meanwhile.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(EventTrigger))]
[RequireComponent(typeof(Button))]
public class ButtonSound : MonoBehaviour
{

    private Button button;
    private EventTrigger eventTrigger;
    private bool receivedClick;

	public void AddButtonOnClickListener()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(() =>
        {
            receivedClick = true;
            // The exact GameObject name picks the sound, so renaming the object switches to the
            // generic press sound.
            if (gameObject.name == "Close button")
                Singleton<Sounds>.Instance.PlaySound(SoundName.PanelClosed);
            else
                Singleton<Sounds>.Instance.PlaySound(SoundName.ButtonPressed);

            // StartCoroutine cannot run on an inactive object, e.g. when the click hid its panel;
            // OnEnable clears the flag instead.
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(EnableOnClick(0.2f));
            }
        });
        
	}

    private void Start()
    {
        AddButtonOnClickListener();
        //Add a listener to the pointer down event
        eventTrigger = GetComponent<EventTrigger>();
        EventTrigger.Entry pointerDownEntry = new EventTrigger.Entry {eventID = EventTriggerType.PointerDown};
        pointerDownEntry.callback.AddListener(OnClick);
        eventTrigger.triggers.Add(pointerDownEntry);
    }
	
	private void OnEnable()
	{
        receivedClick = false;
	}

    private void OnClick(BaseEventData eventData)
    {
        if (!button.interactable && !receivedClick)
            Singleton<Sounds>.Instance.PlaySound(SoundName.DisabledButtonPressed);
    }

    IEnumerator EnableOnClick(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        receivedClick = false;
    }

}
