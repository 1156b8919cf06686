/*
 * Builds the mailbox panel by asking PanelManager to show it with a setup callback that clones a
 * template row for each message in Mailbox's list and wires each row's delete button. A delete
 * removes the message from that shared list, plays a hide animation on its row, starts move-up
 * animations on the rows below after a delay, requests a panel refresh and saves. The second
 * callback, when invoked, closes the panel and calls Show(false) to rebuild it. Showing the panel
 * also resets the unseen count and updates the badge text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class MailboxPanel : Singleton<MailboxPanel>
{
    public TextMeshProUGUI numberOfUnseenMessagesText;

    /// <summary>
    /// Set true once the rows are built and cleared by the first delete, so later delete clicks do
    /// nothing until the setup callback runs again.
    /// </summary>
    private bool firstTimeShowingPanel = false;
    /// <summary>
    /// Kept so MoveUpMessages can count rows later; its null check ends the loop if the panel was
    /// destroyed during the wait.
    /// </summary>
    private GameObject scrollRectContent;

    /// <summary>
    /// These must match bool parameter names in the row Animator.
    /// </summary>
    private string hideAnimationName = "Hide";
    private string moveUpAnimationName = "Move up";

    public void Show(bool needAnimation)
    {
        // This is Mailbox's own list, so the Remove in the delete handler changes it before Save
        // is called.
        List<Mail> messages = Singleton<Mailbox>.Instance.messages;

        Singleton<PanelManager>.Instance.ShowPanel(gameObject, "Poczta", Background.Large, Panel.Mailbox, needAnimation, Direction.Left,
            delegate (GameObject panel)
            {
                StartCoroutine(
                    Singleton<PanelManager>.Instance.SetScrollRect(
                        Panel.Mailbox, panel.transform.Find("Scroll rect").GetComponent<ScrollRect>(), true, false));

                // show the no messages label when there are no messages
                panel.transform.Find("No messages").gameObject.SetActive(messages.Count == 0);
                scrollRectContent = panel.transform.Find("Scroll rect/Mask/Content").gameObject;

                // message prefab
                GameObject messagePrefab = scrollRectContent.transform.Find("Message container").gameObject;

                // load all messages at once
                for (int i = 0; i < messages.Count; i++)
                {
                    GameObject instanceMessagePrefab = Instantiate(messagePrefab, scrollRectContent.transform);

                    // set up local variable for closure
                    Mail mail = messages[i];

                    // set animation animator
                    mail.SetAnimator(instanceMessagePrefab.GetComponent<Animator>());

                    // message contents
                    instanceMessagePrefab.transform.Find("Message").GetComponent<TextMeshProUGUI>().text = mail.text;
                    instanceMessagePrefab.transform.Find("Date").GetComponent<Text>().text = mail.dateTime.ToShortDateString() + " " + mail.dateTime.ToLongTimeString();
                    instanceMessagePrefab.transform.Find("Delete").GetComponent<Button>().onClick.AddListener(delegate
                    {
                        if (firstTimeShowingPanel)
                        {
                            firstTimeShowingPanel = false;

                            // The index is read before Remove, so it then names the first row
                            // below the deleted one: deleting index 2 of 5 leaves 4, and
                            // messages[2] is the old fourth message.
                            int messageCounter = messages.IndexOf(mail);

                            messages.Remove(mail);

                            StartHideAnimation(mail);
                            StartCoroutine(MoveUpMessages(messages, 0.5f, messageCounter));

                            Singleton<PanelManager>.Instance.TryToRefreshPanel(Panel.Mailbox, 1f);

                            Singleton<Mailbox>.Instance.Save();
                        }
                    });
                }

                // destroy resource prefab so it does not overpopulate scroll rect
                Destroy(messagePrefab);

                // first time showing panel variables prevents IndexOfRange Exception
                // when clicking on delete multiple times
                firstTimeShowingPanel = true;
            },
            delegate (GameObject panel)
            {
                Singleton<PanelManager>.Instance.TryToClosePanel(Panel.Mailbox);
                Show(false);
            },
            null, null, null, false, false);

        // Opening the panel counts every message as seen, so the badge clears.
        Singleton<Mailbox>.Instance.ResetNumberOfUnseenMessages();
        UpdateNumberOfUnseenMessages();
    }

    public void UpdateNumberOfUnseenMessages()
    {
        // A zero count shows an empty badge rather than "0".
        numberOfUnseenMessagesText.text = Singleton<Mailbox>.Instance.numberOfUnseenMessages > 0
            ? Singleton<Mailbox>.Instance.numberOfUnseenMessages.ToString()
            : string.Empty;
    }

    private void StartHideAnimation(Mail mail)
    {
        mail.animator.SetBool(hideAnimationName, true);
    }

    private void StartMoveUpAnimation(Mail mail)
    {
        mail.animator.SetBool(moveUpAnimationName, true);
    }

    IEnumerator MoveUpMessages(List<Mail> messages, float time, int messageIndexToCopy)
    {
        yield return new WaitForSeconds(time);

        // The deleted row is still a child, so if Content holds only message rows, childCount - 1
        // equals the remaining count: with 5 rows and index 2 deleted, i runs 2 and 3.
        for (int i = messageIndexToCopy; scrollRectContent != null && i < scrollRectContent.transform.childCount - 1; i++)
        {
            StartMoveUpAnimation(messages[i]);
        }
    }
}
