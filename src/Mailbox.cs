/*
 * Keeps the player's messages and unseen count. They are loaded lazily from Player's saved
 * mailbox, or created fresh when none is saved, and written back to Player after each change.
 */
using System;
using System.Collections.Generic;

public class Mailbox : Singleton<Mailbox>
{
	private MailboxData _data;

	private MailboxData data
	{
		get
		{
			if (_data == null)
			{
				_data = Singleton<Player>.Instance.mailboxData ?? new MailboxData();
			}
			return _data;
		}
	}

	public List<Mail> messages => data.messages;

	public int numberOfUnseenMessages => data.numberOfUnseenMessages;

	private void Start()
	{
		Singleton<MailboxPanel>.Instance.UpdateNumberOfUnseenMessages();
	}

	/// <summary>
	/// The newest mail comes first.
	/// </summary>
	public void AddMessage(string text)
	{
		data.messages.Insert(0, new Mail(text, DateTime.Now));
		// Each new mail raises the unseen count until ResetNumberOfUnseenMessages sets it to zero.
		data.numberOfUnseenMessages++;
		Save();
		Singleton<MailboxPanel>.Instance.UpdateNumberOfUnseenMessages();
	}

	public void ResetNumberOfUnseenMessages()
	{
		data.numberOfUnseenMessages = 0;
		Save();
	}

	public void Save()
	{
		Singleton<Player>.Instance.SaveMailbox(data);
	}
}
