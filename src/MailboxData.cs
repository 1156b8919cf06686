/*
 * Saved mailbox contents: the messages, newest first, and the unseen count.
 */
using System.Collections.Generic;

public class MailboxData
{
	public List<Mail> messages = new List<Mail>();
	public int numberOfUnseenMessages;
}
