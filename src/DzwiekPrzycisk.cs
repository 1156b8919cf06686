/*
 * Gives a Button click sounds when Start runs: objects named as close buttons get the panel-closed
 * sound, others the press sound, and disabled buttons a separate sound.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DzwiekPrzycisk : MonoBehaviour
{
    private Button A;

    private void Start()
    {
        this.A = base.GetComponent<Button>();
        if (base.gameObject.name == "Zamknij" || base.gameObject.name == "Zamkniij" || base.gameObject.name == "Close" || base.gameObject.name == "Close button")
        {
            this.A.onClick.AddListener(delegate()
            {
                SoundManager.instance.PlayPanelClosed();
            });
        }
        else
        {
            this.A.onClick.AddListener(delegate()
            {
                SoundManager.instance.PlayButtonPressed();
            });
        }
        // An EventTrigger must already be on this object, or adding the entry throws a null
        // reference.
        EventTrigger eventTrigger = base.GetComponent<EventTrigger>();
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerClick;
        entry.callback = new EventTrigger.TriggerEvent();
        entry.callback.AddListener(new UnityEngine.Events.UnityAction<BaseEventData>(this.Klikniecie));
        eventTrigger.triggers.Add(entry);
    }


    private void Klikniecie(BaseEventData A)
    {
        // onClick does not fire on a non-interactable Button, so this pointer-click hook plays the
        // disabled sound instead.
        if (!this.A.interactable)
        {
            SoundManager.instance.PlayDisabledButtonPressed();
        }
    }
}
