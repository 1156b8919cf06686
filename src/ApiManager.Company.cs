using UnityEngine.Events;
using UnityEngine.Networking;
using Newtonsoft.Json.Linq;

/// <summary>
/// The company's chat and voting results.
/// </summary>
public partial class ApiManager : Singleton<ApiManager>
{
	public void GetCompanyChatMessages(UnityAction<JObject> onSuccess, UnityAction onNoInternetConnection, UnityAction onError)
	{
		Send(UnityWebRequest.kHttpVerbGET, ApiUrls.GetOrAddCompanyChatMessage(), null, Parsed(onSuccess), onNoInternetConnection, Ignored(onError));
	}

	public void AddCompanyChatMessage(string message, UnityAction onSuccess, UnityAction onNoInternetConnection, UnityAction onError)
	{
		Send(UnityWebRequest.kHttpVerbPOST, ApiUrls.GetOrAddCompanyChatMessage(), new JObject { { "message", message } }, Ignored(onSuccess), onNoInternetConnection, Ignored(onError));
	}

	public void GetNumberOfCompanyChatMessages(UnityAction<JObject> onSuccess, UnityAction onNoInternetConnection, UnityAction onError)
	{
		Send(UnityWebRequest.kHttpVerbGET, ApiUrls.GetNumberOfChatMessages(), null, Parsed(onSuccess), onNoInternetConnection, Ignored(onError));
	}

	public void GetVotingResults(UnityAction<JObject> onSuccess, UnityAction onNoInternetConnection, UnityAction onError)
	{
		Send(UnityWebRequest.kHttpVerbGET, ApiUrls.GetVotingResults(), null, Parsed(onSuccess), onNoInternetConnection, Ignored(onError));
	}
}
