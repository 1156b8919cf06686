/*
 * Builds the backend endpoint URLs from one versioned root: the base in the API_URL environment
 * variable, or the production constant if it is unset, with trailing slashes trimmed and the
 * version segment added. Fixed routes are computed once, when the class loads, as static readonly
 * strings. Routes that depend on the player are methods, so they read Player.Instance each time
 * they are called and follow any change to the player's company or nick. Path and query values are
 * concatenated as given, with no encoding step here.
 */
using System;
using UnityEngine;

/// <summary>
/// This class is responsible for storing all of the API URLs.
/// </summary>
public static class ApiUrls
{
    /// <summary>
    /// Version segment placed after the base. With no API_URL variable, the root is the production
    /// base plus /v1. A base ending in '/' is trimmed first, so the slash is not doubled.
    /// </summary>
    private static readonly string _TIMESTAMP = "v1";
    /// <summary>
    /// This is a base URL used to communicate with real (production) backend.
    /// Each type of request is appended to it.
    /// </summary>
	public const string _BASE_API_URL = "https://api-prod.idle-game.example";

    /// <summary>
    /// This is a base URL used to communicate with test (stage) backend.
    /// </summary>
    public const string _STAGE_API_URL = "https://api-stage.idle-game.example";

    /// <summary>
    /// Built from the base in the API_URL environment variable, or the production base without it.
    /// </summary>
    private static readonly string API_URL = (Environment.GetEnvironmentVariable("API_URL") ?? _BASE_API_URL).TrimEnd('/') + "/" + _TIMESTAMP;

    /// <summary>
    /// Static initializers run in textual order, so API_URL and _TIMESTAMP must stay declared above
    /// these fields or the fields would start from null.
    /// </summary>
    public static readonly string register = API_URL + "/register";
	public static readonly string companies = API_URL + "/companies";
    public static readonly string countries = API_URL + "/countries";

	/// <summary>
	/// This is the same string as companies, so both names point to one endpoint.
	/// </summary>
	public static readonly string registerCompany = API_URL + "/companies";

    public static readonly string time = API_URL + "/time";

    /// <summary>
    /// Player.Instance must exist and hold the player's company before any method that reads it is
    /// called.
    /// </summary>
    public static string GetCompanyMembers()
    {
        return API_URL + "/companies/" + Player.Instance.company + "/members";
    }

    public static string GetOrAddCompanyUpgrade()
    {
        return API_URL + "/companies/" + Player.Instance.company + "/upgrades";
    }

    public static string UpdateCompanyUpgrade(string upgradeId)
    {
        return API_URL + "/companies/" + Player.Instance.company + "/upgrades/" + upgradeId;
    }

    public static string GetOrAddCompanyChatMessage()
    {
        return API_URL + "/companies/" + Player.Instance.company + "/messages";
    }

    public static string GetNumberOfChatMessages()
    {
        return API_URL + "/companies/" + Player.Instance.company + "/messages/count";
    }

    public static string GetOrModifyCompany(string name)
    {
        return API_URL + "/companies/" + name;
    }

    public static string DissolveCompany(string nick)
    {
        // The company comes from the path and the acting nick goes in the query string.
        return API_URL + "/companies/" + Player.Instance.company  + "?nick=" + nick;
    }

    public static string GetOrSetCompanyPasswordHash(string name)
    {
        return API_URL + "/companies/" + name + "/password";
    }

    public static string GetOrSetPlayerData(string nick)
    {
        return API_URL + "/players/" + nick;
    }

    public static string GetRefund()
    {
        // This one is keyed by the player's nick rather than the company.
        return API_URL + "/players/" + Player.Instance.nick +  "/admin_overrides";
    }

    public static string GetPlayerRanking(string date, string nick)
    {
        // The date is inserted as given, so the caller supplies it in the format the backend
        // expects.
        return API_URL + "/player_ranking/" + date + "/" + nick;
    }

    public static string GetCompanyRanking(string date)
    {
        return API_URL + "/companies/ranking/" + date;
    }

    public static string GetFansBattleResults()
    {
        return API_URL + "/countries/war_of_fans";
    }

    public static string GetMiniGameResults(string companyName, bool yesterday)
    {
        // bool.ToString() gives "True" or "False", and ToLower() turns these into "true" or
        // "false".
        return API_URL + "/companies/" + companyName + "/mini_game?yesterday=" + yesterday.ToString().ToLower();
    }

    public static string SetMiniGameResults(string companyName)
    {
        return API_URL + "/companies/" + companyName + "/mini_game";
    }

    public static string GetOrAddBankruptPlayer()
    {
        // The bankrupt list is keyed by the current player's company.
        return API_URL + "/players/bankrupts/" + Player.Instance.company;
    }

    public static string JoinCompany(string dest_company)
    {
        return API_URL + "/companies/" + dest_company + "/join";
    }

    public static string LeaveCompany()
    {
        return API_URL + "/companies/" + Player.Instance.company + "/leave";
    }

    public static string KickPlayerOutOfCompany()
    {
        return API_URL + "/companies/" + Player.Instance.company + "/kick";
    }

    public static string GetAddOrDeleteVote()
    {
        // Votes live under /voting rather than /companies, keyed by the player's company.
        return API_URL + "/voting/" + Player.Instance.company + "/votes";
    }

    public static string GetVotingResults()
    {
        return API_URL  + "/voting/" + Player.Instance.company + "/results";
    }

    public static string AddErrorReport()
    {
        return API_URL + "/debug/error_reports";
    }
}
