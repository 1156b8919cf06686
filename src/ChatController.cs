/*
 * Appends each submitted input line to a chat text, prefixed with a colored timestamp, then clears
 * and refocuses the input.
 */
using System;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class ChatController : MonoBehaviour
{
    public TMP_InputField mainInputField;
    public TMP_Text chatOutputText;
    public Scrollbar scrollBar;

    private void OnEnable()
    {
        mainInputField.onSubmit.AddListener(AddToChatOutput);
    }

    private void OnDisable()
    {
        // Removing the listener added in OnEnable stops re-enabling from registering it twice.
        mainInputField.onSubmit.RemoveListener(AddToChatOutput);
    }

    void AddToChatOutput(string newText)
    {
        // Clear Input Field
        mainInputField.text = string.Empty;

        DateTime time = DateTime.Now;                   // Gets a time stamp
        // d2 pads to two digits, so 9:05:03 becomes [09:05:03] inside a TextMeshPro color tag.
        string timeNow = "[<#FFFF80>"
                         + time.Hour.ToString("d2") + ":"
                         + time.Minute.ToString("d2") + ":"
                         + time.Second.ToString("d2") + "</color>] ";


        // Text is only appended and never trimmed.
        chatOutputText.text = chatOutputText.text + timeNow + newText + "\n";

        mainInputField.ActivateInputField();    // Set back into input field after enter

        scrollBar.value = 0;
    }
}
