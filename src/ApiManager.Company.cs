/*
 * Sends the company requests: its chat, the count of its messages, voting results and mini-game
 * scores, all through the shared Send. Where data comes back, the body is parsed to a JObject, and
 * every error callback here is wrapped so it gets no message from the server.
 */
using UnityEngine.Events;
using UnityEngine.Networking;
using Newtonsoft.Json.Linq;

/// <summary>
/// The company's chat, voting results and mini-game results.
/// </summary>
public partial class ApiManager : Singleton<ApiManager>
{
	public void GetCompanyChatMessages(UnityAction<JObject> onSuccess, UnityAction onNoInternetConnection, UnityAction onError)
	{
		// The same route is read with GET here and written with POST in AddCompanyChatMessage.
		Send(UnityWebRequest.kHttpVerbGET, ApiUrls.GetOrAddCompanyChatMessage(), null, Parsed(onSuccess), onNoInternetConnection, Ignored(onError));
	}

	public void AddCompanyChatMessage(string message, UnityAction onSuccess, UnityAction onNoInternetConnection, UnityAction onError)
	{
		Send(UnityWebRequest.kHttpVerbPOST, ApiUrls.GetOrAddCompanyChatMessage(), new JObject { { "message", message } }, Ignored(onSuccess), onNoInternetConnection, Ignored(onError));
	}

	public void GetNumberOfCompanyChatMessages(UnityAction<JObject> onSuccess, UnityAction onNoInternetConnection, UnityAction onError)
	{
		// Only the count is fetched, which is cheaper than loading every message just to update
		// the unseen badge.
		Send(UnityWebRequest.kHttpVerbGET, ApiUrls.GetNumberOfChatMessages(), null, Parsed(onSuccess), onNoInternetConnection, Ignored(onError));
	}

	public void GetVotingResults(UnityAction<JObject> onSuccess, UnityAction onNoInternetConnection, UnityAction onError)
	{
		Send(UnityWebRequest.kHttpVerbGET, ApiUrls.GetVotingResults(), null, Parsed(onSuccess), onNoInternetConnection, Ignored(onError));
	}

	public void GetMiniGameResults(bool yesterday, UnityAction<JObject> onSuccess, UnityAction onNoInternetConnection, UnityAction onError)
	{
		// The player's company name goes into the route, and yesterday selects the previous day's
		// results.
		Send(UnityWebRequest.kHttpVerbGET, ApiUrls.GetMiniGameResults(Singleton<Player>.Instance.company, yesterday), null, Parsed(onSuccess), onNoInternetConnection, Ignored(onError));
	}

	public void SetMiniGameResults(long score, UnityAction onSuccess, UnityAction onNoInternetConnection, UnityAction onError)
	{
		// The score is posted under the player's own company.
		Send(UnityWebRequest.kHttpVerbPOST, ApiUrls.SetMiniGameResults(Singleton<Player>.Instance.company), new JObject { { "score", score } }, Ignored(onSuccess), onNoInternetConnection, Ignored(onError));
	}
}
