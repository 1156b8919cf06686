/*
 * Shows the company chat tab and tracks how many messages the player has not seen. Opening the tab
 * fetches every message, builds one row per message from a template, wires the send button and
 * saves the server's message count as seen. UpdateNumberOfMessages later compares a fresh count
 * with that saved number to fill the badge and the tab title. Any failure closes the panel and
 * hands over to the no-connection or server-problem panel.
 */
using System.Collections;
using I2.Loc;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CompanyChat : Singleton<CompanyChat>
{
	[HideInInspector]
	public CompanyChatData data;
	/// <summary>
	/// Set from outside and may be null, in which case only the badge is updated.
	/// </summary>
	[HideInInspector]
	public TextMeshProUGUI companyTabTitleText;

	private ChatContainer chat;
	private InputField messageInputField;

	private void Start()
	{
		data = Singleton<Player>.Instance.companyChatData;
	}

	public void ShowTab()
	{
		Singleton<Company>.Instance.selectedTab = CompanyTabs.Chat;
		// An empty tab shows while messages load; on success it is closed and the full panel is
		// opened in its place.
		Singleton<PanelManager>.Instance.ShowEmptyTab(Panel.CompanyChat);
		Singleton<ApiManager>.Instance.GetCompanyChatMessages((JObject response) =>
		{
			chat = JsonConvert.DeserializeObject<ChatContainer>(response.ToString());
			Singleton<PanelManager>.Instance.TryToClosePanel(Panel.CompanyChat);
			// The refresh action closes the panel and calls ShowTab again, so each refresh loads
			// every message anew.
			Singleton<PanelManager>.Instance.ShowPanel(gameObject, "Spółka", Background.LargeWithTabs, Panel.CompanyChat, false, null, InformationInPanel, (GameObject _) =>
			{
				Singleton<PanelManager>.Instance.TryToClosePanel(Panel.CompanyChat);
				ShowTab();
			}, null, null, null, false, false);
			// Set back only in the success path.
			Singleton<Company>.Instance.tabIsLoadingInformation = false;
		}, OnNoInternetConnection, OnServerError);
	}

	private void InformationInPanel(GameObject panel)
	{
		// The template row is copied once per message and then destroyed, so only real messages
		// remain.
		GameObject messageContainer = panel.transform.Find("Scroll rect/Mask/Content/Message container").gameObject;
		foreach (ChatMessage message in chat.messages)
		{
			GameObject messageGameObject = Instantiate(messageContainer, messageContainer.transform.parent);
			// The background is turned on only for the player's own messages.
			messageGameObject.transform.Find("Background").gameObject.SetActive(message.nick == Singleton<Player>.Instance.nick);
			messageGameObject.transform.Find("Nick").GetComponent<Text>().text = message.nick;
			messageGameObject.transform.Find("Date").GetComponent<Text>().text = message.created_at;
			messageGameObject.transform.Find("Message").GetComponent<Text>().text = message.message;
		}
		Destroy(messageContainer);
		StartCoroutine(Singleton<PanelManager>.Instance.SetScrollRect(panel.transform.Find("Scroll rect").GetComponent<ScrollRect>(), 0f));

		messageInputField = panel.transform.Find("InputField").GetComponent<InputField>();
		panel.transform.Find("Send").GetComponent<Button>().onClick.AddListener(SendChatMessage);

		// Everything loaded counts as seen: the server's count is saved and the badge is cleared.
		data.numberOfSeenMessages = chat.message_count;
		Singleton<Player>.Instance.SaveCompanyChat(data);
		ShowNumberOfUnseenMessages(0);
	}

	private void SendChatMessage()
	{
		// Empty input sends nothing.
		if (string.IsNullOrEmpty(messageInputField.text))
			return;
		Singleton<PanelManager>.Instance.ShowOnlyBackgroundForPanel(gameObject);
		Singleton<ApiManager>.Instance.AddCompanyChatMessage(messageInputField.text, () =>
		{
			// The Chat achievement counts only messages the server accepted.
			Singleton<Achievements>.Instance.AddAmountToAchievement(1, AchievementType.Chat);
			Singleton<PanelManager>.Instance.TryToRefreshPanel(Panel.CompanyChat);
		}, OnNoInternetConnection, OnServerError);
	}

	public IEnumerator UpdateNumberOfMessages()
	{
		// Waits one frame before checking whether the player is in a company.
		yield return null;
		if (!Singleton<Company>.Instance.PlayerIsInCompany())
			yield break;
		Singleton<ApiManager>.Instance.GetNumberOfCompanyChatMessages((JObject response) =>
		{
			int count = JsonConvert.DeserializeObject<NumberOfChatMessages>(response.ToString()).count;
			// Unseen = server count minus saved seen count; 12 against 9 shows 3.
			ShowNumberOfUnseenMessages(count - data.numberOfSeenMessages);
		}, null, null);
	}

	private void ShowNumberOfUnseenMessages(int unseenMessages)
	{
		// Zero or a negative difference shows no number and no brackets in the title.
		string number = unseenMessages > 0 ? unseenMessages.ToString() : string.Empty;
		Singleton<Company>.Instance.numberOfUnseenMessagesTextOrTimeWhenCantJoinCompany.text = number;
		if (companyTabTitleText != null)
			companyTabTitleText.text = LocalizationManager.GetTextTranslation("Czat") + (unseenMessages > 0 ? " (" + number + ")" : string.Empty);
	}

	private void OnNoInternetConnection()
	{
		// Both failure handlers close the chat panel first, so no half-loaded tab stays open.
		Singleton<PanelManager>.Instance.TryToClosePanel(Panel.CompanyChat);
		Singleton<NoInternetConnection>.Instance.OnNoInternetConnection();
	}

	private void OnServerError()
	{
		Singleton<PanelManager>.Instance.TryToClosePanel(Panel.CompanyChat);
		Singleton<ProblemWithServer>.Instance.TryToShowPanel();
	}
}
