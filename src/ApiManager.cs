/*
 * Builds and sends every HTTP request to the game server and turns each outcome into one of three
 * callbacks. Each public method picks a verb and a route from ApiUrls, builds a JSON body and
 * wraps its callbacks with Parsed, ParsedArray or Ignored so they fit the string-based Send. Send
 * starts a coroutine that adds the decrypted saved token as a bearer header, waits for the
 * response and then calls back on the frame it arrives. The object survives scene loads, so a
 * request started in one scene finishes in the next. It also keeps the server time once
 * SetServerTime has succeeded.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// Every request to the game server: the route comes from ApiUrls, the body is JSON and the
/// player's auth token goes in the Authorization header. A request that cannot reach the server
/// calls the no-connection callback; one the server refuses calls the error callback.
/// </summary>
public partial class ApiManager : Singleton<ApiManager>
{
	/// <summary>
	/// Null until SetServerTime gets an answer, and unchanged when a later call fails.
	/// </summary>
	[HideInInspector]
	public DateTime? serverDateTime;

	/// <summary>
	/// Protected, so other classes cannot create it with new.
	/// </summary>
	protected ApiManager() { }

	/// <summary>
	/// Lives from the Loading scene on, with the server's time and the requests still running.
	/// </summary>
	private void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	// Token
	public bool HasToken()
	{
		// Checks only that something is saved; the token is not decrypted here.
		return !string.IsNullOrEmpty(SaveGame.GetString("authToken"));
	}

	/// <summary>
	/// The token comes already encrypted with XORCipher and is kept that way in the save.
	/// </summary>
	public void SetAuthToken(string encryptedAuthToken)
	{
		SaveGame.SaveString("authToken", encryptedAuthToken);
	}

	private static string GetAuthToken()
	{
		string encryptedAuthToken = SaveGame.GetString("authToken");
		// Gives an empty string when nothing is saved, skipping decryption, so SendRequest then
		// leaves out the Authorization header.
		return string.IsNullOrEmpty(encryptedAuthToken) ? string.Empty : XORCipher.Decrypt(encryptedAuthToken);
	}

	// Requests
	private void Send(string method, string url, JToken body, UnityAction<string> onSuccess, UnityAction onNoInternetConnection, UnityAction<string> onError, bool showWaitingPanel = false)
	{
		// Returns at once; the callbacks run later, on the frame the response arrives, and stop
		// with the coroutine if this object is destroyed.
		StartCoroutine(SendRequest(method, url, body, onSuccess, onNoInternetConnection, onError, showWaitingPanel));
	}

	private IEnumerator SendRequest(string method, string url, JToken body, UnityAction<string> onSuccess, UnityAction onNoInternetConnection, UnityAction<string> onError, bool showWaitingPanel)
	{
		if (showWaitingPanel)
		{
			// The waiting panel is keyed by the URL and hidden with the same URL once the response
			// comes.
			Singleton<Loading>.Instance.ShowWaitingForServerResponsePanel(url);
		}

		// The body is sent as compact UTF-8 JSON; a null body means no upload handler, as for GET
		// and DELETE.
		UnityWebRequest request = new UnityWebRequest(url, method, new DownloadHandlerBuffer(), body != null ? new UploadHandlerRaw(Encoding.UTF8.GetBytes(body.ToString(Formatting.None))) : null);
		request.SetRequestHeader("Content-Type", "application/json");
		request.SetRequestHeader("Accept", "application/json");
		string authToken = GetAuthToken();
		// Before registration there is no token, so requests such as Register go out without the
		// header.
		if (!string.IsNullOrEmpty(authToken))
		{
			request.SetRequestHeader("Authorization", "Bearer " + authToken);
		}

		yield return request.SendWebRequest();

		if (showWaitingPanel)
		{
			Singleton<Loading>.Instance.TryToHideWaitingForServerResponsePanel(url);
		}

		// A request that never reached the server counts as no connection; an error status counts
		// as an error; anything else is success. Each branch skips a null callback.
		if (request.isNetworkError)
		{
			if (onNoInternetConnection != null)
			{
				onNoInternetConnection();
			}
		}
		else if (request.isHttpError)
		{
			// The warning holds the verb, URL, error and response body.
			Debug.LogWarning(method + " " + url + ": " + request.error + " " + request.downloadHandler.text);
			if (onError != null)
			{
				onError(GetErrorMessage(request));
			}
		}
		else if (onSuccess != null)
		{
			onSuccess(request.downloadHandler.text);
		}
	}

	/// <summary>
	/// Prefers the error field of a JSON body, so {"error":"Nick taken"} gives "Nick taken"; when
	/// the body is not JSON or has no such field, Unity's own request.error is returned.
	/// </summary>
	private static string GetErrorMessage(UnityWebRequest request)
	{
		try
		{
			JToken error = JObject.Parse(request.downloadHandler.text)["error"];
			if (error != null)
			{
				return (string)error;
			}
		}
		catch (JsonReaderException)
		{
		}
		return request.error;
	}

	/// <summary>
	/// Adapts a JObject callback to Send's string callback by parsing the body only when the
	/// request succeeded.
	/// </summary>
	private static UnityAction<string> Parsed(UnityAction<JObject> onSuccess)
	{
		return text =>
		{
			if (onSuccess != null)
			{
				onSuccess(JObject.Parse(text));
			}
		};
	}

	/// <summary>
	/// The same for routes whose body is a JSON array, such as countries, companies and fans battle
	/// results.
	/// </summary>
	private static UnityAction<string> ParsedArray(UnityAction<JArray> onSuccess)
	{
		return text =>
		{
			if (onSuccess != null)
			{
				onSuccess(JArray.Parse(text));
			}
		};
	}

	/// <summary>
	/// Adapts a callback without arguments to the string form and drops the text, so only methods
	/// that pass onError unwrapped, Register and RegisterCompany, see the server's message.
	/// </summary>
	private static UnityAction<string> Ignored(UnityAction action)
	{
		return _ =>
		{
			if (action != null)
			{
				action();
			}
		};
	}

	private static string Escaped(string segment)
	{
		// A null segment becomes empty before being escaped for the URL.
		return UnityWebRequest.EscapeURL(segment ?? string.Empty);
	}

	// Registration and time
	public void Register(string nick, bool isTokenExpired, UnityAction<JObject> onSuccess, UnityAction onNoInternetConnection, UnityAction<string> onError)
	{
		// token_expired is sent alongside the nick the player chose.
		JObject body = new JObject { { "nick", nick }, { "token_expired", isTokenExpired } };
		Send(UnityWebRequest.kHttpVerbPOST, ApiUrls.register, body, Parsed(onSuccess), onNoInternetConnection, onError);
	}

	public void GetTime(UnityAction<JObject> onSuccess, UnityAction onNoInternetConnection = null, UnityAction onError = null)
	{
		// Both failure callbacks may be null; Ignored checks before calling them.
		Send(UnityWebRequest.kHttpVerbGET, ApiUrls.time, null, Parsed(onSuccess), onNoInternetConnection, Ignored(onError));
	}

	/// <summary>
	/// Keeps the server's time and the offset of the device clock to it (Player.DateTimeUtcNow).
	/// The game goes on without them when the server does not answer.
	/// </summary>
	public void SetServerTime(UnityAction callback)
	{
		// All three outcomes end in the callback, so start-up goes on whether the server answers,
		// fails or cannot be reached.
		GetTime(response =>
		{
			ServerDateTime serverTime = JsonConvert.DeserializeObject<ServerDateTime>(response.ToString(Formatting.None));
			serverDateTime = ParseDateTime.GetDate(serverTime.datetime, "0");
			// Offset = server time minus device UTC: a server reading of 12:00:10 against a device
			// at 12:00:00 gives +10 seconds.
			Player.serverTimeOffsetInSeconds = (serverDateTime.Value - DateTime.UtcNow).TotalSeconds;
			callback();
		}, callback, callback);
	}

	public void GetCountries(UnityAction<JArray> onSuccess, UnityAction onNoInternetConnection, UnityAction onError)
	{
		Send(UnityWebRequest.kHttpVerbGET, ApiUrls.countries, null, ParsedArray(onSuccess), onNoInternetConnection, Ignored(onError));
	}

	// Player
	public void GetPlayersCompany(string nick, UnityAction<JObject> onSuccess)
	{
		// No failure callbacks are given, so a failed lookup gives no signal at all.
		Send(UnityWebRequest.kHttpVerbGET, ApiUrls.GetOrSetPlayerData(Escaped(nick)), null, Parsed(onSuccess), null, null);
	}

	/// <summary>
	/// Sends one or more of the player's values; nothing is sent before the player has a nick and a
	/// token.
	/// </summary>
	private void SavePlayersData(JObject values, UnityAction onSuccess = null, UnityAction onNoInternetConnection = null, UnityAction onError = null)
	{
		// When this returns early, none of the callbacks run, so a caller waiting on onSuccess
		// gets no answer.
		string nick = Singleton<Player>.Instance.nick;
		if (string.IsNullOrEmpty(nick) || !HasToken())
		{
			return;
		}
		Send(UnityWebRequest.kHttpVerbPUT, ApiUrls.GetOrSetPlayerData(Escaped(nick)), values, Ignored(onSuccess), onNoInternetConnection, Ignored(onError));
	}

	public void SavePlayersMoney()
	{
		// Each of these sends a single field to the player's record and ignores the outcome.
		SavePlayersData(new JObject { { "money", Singleton<Player>.Instance.money } });
	}

	public void SavePlayersCrystals()
	{
		SavePlayersData(new JObject { { "crystals", Singleton<Player>.Instance.crystals } });
	}

	public void SavePlayersFans()
	{
		SavePlayersData(new JObject { { "fans", Singleton<Player>.Instance.fans } });
	}

	public void SavePlayersPrestige()
	{
		SavePlayersData(new JObject { { "prestige", Singleton<Player>.Instance.prestige } });
	}

	public void SavePlayersEarnedMoney()
	{
		SavePlayersData(new JObject { { "money_earned", Singleton<Player>.Instance.earnedMoney } });
	}

	public void SavePlayersCountryCode(string countryCode, UnityAction onSuccess, UnityAction onNoInternetConnection, UnityAction onError)
	{
		SavePlayersData(new JObject { { "country_code", countryCode } }, onSuccess, onNoInternetConnection, onError);
	}

	public void SaveDetectionOfCheating(UnityAction onSuccess, UnityAction onFailure)
	{
		// The same callback handles both failure kinds, and the body only ever sets is_cheater to
		// true.
		SavePlayersData(new JObject { { "is_cheater", true } }, onSuccess, onFailure, onFailure);
	}

	public void SavePlayersCompanyAndRank(string nick, string companyName, string rank, UnityAction onSuccess, UnityAction onNoInternetConnection, UnityAction onError)
	{
		// Goes through Send directly, so the nick is the one passed in, and neither the saved nick
		// nor the token is checked.
		JObject body = new JObject { { "company_name", companyName }, { "rank", rank } };
		Send(UnityWebRequest.kHttpVerbPUT, ApiUrls.GetOrSetPlayerData(Escaped(nick)), body, Ignored(onSuccess), onNoInternetConnection, Ignored(onError));
	}

	/// <summary>
	/// Money and fans rankings list players, the company ranking lists companies; each also holds
	/// the place of the player or of the player's company.
	/// </summary>
	public void GetRanking(RankingType rankingType, UnityAction<JObject> onSuccess, UnityAction onNoInternetConnection, UnityAction onError)
	{
		// The ranking day is the server-adjusted UTC date, e.g. 2024-03-05 in yyyy-MM-dd form.
		string date = Player.DateTimeUtcNow().ToString("yyyy-MM-dd");
		// Company asks for the company ranking; Money adds ?type=money to the player ranking, and
		// any other type adds ?type=fans.
		string url = rankingType == RankingType.Company
			? ApiUrls.GetCompanyRanking(date)
			: ApiUrls.GetPlayerRanking(date, Escaped(Singleton<Player>.Instance.nick)) + "?type=" + (rankingType == RankingType.Money ? "money" : "fans");
		Send(UnityWebRequest.kHttpVerbGET, url, null, Parsed(onSuccess), onNoInternetConnection, Ignored(onError));
	}

	public void GetFansBattleResults(UnityAction<JArray> onSuccess, UnityAction onNoInternetConnection, UnityAction onError)
	{
		Send(UnityWebRequest.kHttpVerbGET, ApiUrls.GetFansBattleResults(), null, ParsedArray(onSuccess), onNoInternetConnection, Ignored(onError));
	}

	public void AddPlayerBankruptcy(UnityAction onSuccess, UnityAction onNoInternetConnection, UnityAction onError)
	{
		// The bankruptcy record holds the nick, prestige and fans as they stand when it is sent.
		JObject body = new JObject { { "nick", Singleton<Player>.Instance.nick }, { "prestige", Singleton<Player>.Instance.prestige }, { "fans", Singleton<Player>.Instance.fans } };
		Send(UnityWebRequest.kHttpVerbPOST, ApiUrls.GetOrAddBankruptPlayer(), body, Ignored(onSuccess), onNoInternetConnection, Ignored(onError));
	}

	public void AddErrorReport(string report, string saveGameData, UnityAction onSuccess, UnityAction onNoInternetConnection, UnityAction onError)
	{
		// The report goes together with the save data passed in and the player's nick.
		JObject body = new JObject { { "nick", Singleton<Player>.Instance.nick }, { "report", report }, { "save_game_data", saveGameData } };
		Send(UnityWebRequest.kHttpVerbPOST, ApiUrls.AddErrorReport(), body, Ignored(onSuccess), onNoInternetConnection, Ignored(onError));
	}

	// Company
	public void GetListOfCompanies(string searchText, bool goUp, UnityAction<JArray> onSuccess, UnityAction onNoInternetConnection, UnityAction onError)
	{
		// An empty search asks for the full list; otherwise the text is escaped into the search
		// parameter. goUp is passed on as showWaitingPanel.
		string url = string.IsNullOrEmpty(searchText) ? ApiUrls.companies : ApiUrls.companies + "?search=" + Escaped(searchText);
		Send(UnityWebRequest.kHttpVerbGET, url, null, ParsedArray(onSuccess), onNoInternetConnection, Ignored(onError), goUp);
	}

	public void RegisterCompany(string companyName, UnityAction onSuccess, UnityAction onNoInternetConnection, UnityAction<string> onError)
	{
		JObject body = new JObject { { "company_name", companyName }, { "nick", Singleton<Player>.Instance.nick } };
		// onError goes in unwrapped, so the caller gets the server's message, e.g. for a name
		// already taken.
		Send(UnityWebRequest.kHttpVerbPOST, ApiUrls.registerCompany, body, Ignored(onSuccess), onNoInternetConnection, onError);
	}

	public void GetCompanyDetails(string companyName, UnityAction<JObject> onSuccess, UnityAction onNoInternetConnection, UnityAction onError)
	{
		Send(UnityWebRequest.kHttpVerbGET, ApiUrls.GetOrModifyCompany(Escaped(companyName)), null, Parsed(onSuccess), onNoInternetConnection, Ignored(onError));
	}

	public void SetCompanyDescription(string companyName, string description, UnityAction onSuccess, UnityAction onNoInternetConnection, UnityAction onError)
	{
		Send(UnityWebRequest.kHttpVerbPUT, ApiUrls.GetOrModifyCompany(Escaped(companyName)), new JObject { { "description", description } }, Ignored(onSuccess), onNoInternetConnection, Ignored(onError));
	}

	public void SetCompanyPrestige(int prestige, UnityAction onSuccess, UnityAction onNoInternetConnection, UnityAction onError)
	{
		// Works on the player's own company rather than one passed in.
		Send(UnityWebRequest.kHttpVerbPUT, ApiUrls.GetOrModifyCompany(Escaped(Singleton<Player>.Instance.company)), new JObject { { "prestige", prestige } }, Ignored(onSuccess), onNoInternetConnection, Ignored(onError));
	}

	public void GetCompanyPasswordHash(string companyName, UnityAction<JObject> onSuccess, UnityAction onNoInternetConnection, UnityAction onError)
	{
		Send(UnityWebRequest.kHttpVerbGET, ApiUrls.GetOrSetCompanyPasswordHash(Escaped(companyName)), null, Parsed(onSuccess), onNoInternetConnection, Ignored(onError));
	}

	/// <summary>
	/// An empty hash takes the password off.
	/// </summary>
	public void SetCompanyPasswordHash(string passwordHash, UnityAction onSuccess, UnityAction onNoInternetConnection, UnityAction onError)
	{
		// The company again comes from the player, not from a parameter.
		Send(UnityWebRequest.kHttpVerbPUT, ApiUrls.GetOrSetCompanyPasswordHash(Escaped(Singleton<Player>.Instance.company)), new JObject { { "password_hash", passwordHash } }, Ignored(onSuccess), onNoInternetConnection, Ignored(onError));
	}

	public void GetCompanyMembers(UnityAction<JObject> onSuccess, UnityAction onNoInternetConnection, UnityAction onError)
	{
		Send(UnityWebRequest.kHttpVerbGET, ApiUrls.GetCompanyMembers(), null, Parsed(onSuccess), onNoInternetConnection, Ignored(onError));
	}

	public void JoinCompany(string companyName, string passwordHash, UnityAction onSuccess, UnityAction onNoInternetConnection, UnityAction onError)
	{
		JObject body = new JObject { { "nick", Singleton<Player>.Instance.nick }, { "password_hash", passwordHash } };
		// The company name goes into the route; the password hash goes in the body with the
		// player's nick.
		Send(UnityWebRequest.kHttpVerbPOST, ApiUrls.JoinCompany(Escaped(companyName)), body, Ignored(onSuccess), onNoInternetConnection, Ignored(onError));
	}

	public void LeaveCompany(UnityAction onSuccess, UnityAction onNoInternetConnection, UnityAction onError)
	{
		Send(UnityWebRequest.kHttpVerbPOST, ApiUrls.LeaveCompany(), new JObject { { "nick", Singleton<Player>.Instance.nick } }, Ignored(onSuccess), onNoInternetConnection, Ignored(onError));
	}

	public void KickPlayerOutOfCompany(string nick, UnityAction onSuccess, UnityAction onNoInternetConnection, UnityAction onError)
	{
		Send(UnityWebRequest.kHttpVerbPOST, ApiUrls.KickPlayerOutOfCompany(), new JObject { { "nick", nick } }, Ignored(onSuccess), onNoInternetConnection, Ignored(onError));
	}

	public void DissolveCommpany(UnityAction onSuccess, UnityAction onNoInternetConnection, UnityAction onError)
	{
		// The route is built from the player's nick, not from the company name.
		Send(UnityWebRequest.kHttpVerbDELETE, ApiUrls.DissolveCompany(Escaped(Singleton<Player>.Instance.nick)), null, Ignored(onSuccess), onNoInternetConnection, Ignored(onError));
	}

	public void GetCompanyUpgrades(UnityAction<JObject> onSuccess, UnityAction onNoInternetConnection, UnityAction onError, bool showWaitingPanel)
	{
		Send(UnityWebRequest.kHttpVerbGET, ApiUrls.GetOrAddCompanyUpgrade(), null, Parsed(onSuccess), onNoInternetConnection, Ignored(onError), showWaitingPanel);
	}

	/// <summary>
	/// Raises the upgrade to the level and takes its price from the company's points.
	/// </summary>
	public void SaveCompanyUpgrade(int level, string upgradeName, int price, UnityAction onNoInternetConnection, UnityAction onError)
	{
		// One upgrade is wrapped in a list with the price to subtract, then turned into JSON by
		// JObject.FromObject.
		CompanyUpgradeContainerJSON container = new CompanyUpgradeContainerJSON
		{
			upgrades = new System.Collections.Generic.List<CompanyUpgradeJSON> { new CompanyUpgradeJSON { name = upgradeName, level = level } },
			company_points_to_subtract = price
		};
		// No success callback is given, so nothing runs when the server accepts.
		Send(UnityWebRequest.kHttpVerbPOST, ApiUrls.GetOrAddCompanyUpgrade(), JObject.FromObject(container), null, onNoInternetConnection, Ignored(onError));
	}
}
