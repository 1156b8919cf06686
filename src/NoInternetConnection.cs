/*
 * After save-game loading finishes, checks connectivity and whether the API holds a token; with no
 * token it registers under the player's nick, stores the returned token encrypted and commits the
 * save at once. When no account exists, a second registration also uploads country code, money,
 * fans and prestige. Losing connection hides menu buttons, shows a panel and polls once a second
 * until a check succeeds, then restores the buttons. Server failures show a server or account
 * problem panel and report a known problem. The isOnline flag is shared by all these paths.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;
using Newtonsoft.Json.Linq;

public class NoInternetConnection : Singleton<NoInternetConnection>
{
    /// <summary>
    /// Guards OnNoInternetConnection so the panel and polling coroutine start once per outage; set
    /// true again by polling or a successful token check.
    /// </summary>
    [HideInInspector]
    public bool isOnline = true;
    /// <summary>
    /// Filled lazily from Menu on the first toggle in the Game scene; an empty list means not
    /// fetched yet.
    /// </summary>
    private List<GameObject> buttons = new List<GameObject>();
    private float timeBetweenCheckingConnection = 1;

    private void OnEnable()
    {
        EventManager.AddListener("saveGameLoadingCompleted", OnStart);
    }

    private void OnStart()
    {
        InternetConnectionChecker.CheckConnection(IfHasConnectionThenCheckToken);
    }

    private void IfHasConnectionThenCheckToken(bool hasConnection)
    {
        if (hasConnection)
        {
            if (Singleton<ApiManager>.Instance.HasToken())
            {
                isOnline = true;
            }
            else
            {
                // A missing token while online is treated as expired, so registration is first
                // tried with isTokenExpired true.
                OnPlayerDidNotReceiveTokenAfterImportingData(isTokenExpired: true);
            }
        }
        else
        {
            OnNoInternetConnection();
        }
    }

    private void OnPlayerDidNotReceiveTokenAfterImportingData(bool isTokenExpired)
    {
        Singleton<ApiManager>.Instance.Register(Singleton<Player>.Instance.nick, isTokenExpired,
          serverResult => OnServerRespondWithToken(serverResult, isTokenExpired),
          OnNoInternetConnection,
          error => OnRegisterError(error, isTokenExpired));
    }

    private void OnServerRespondWithToken(JObject serverResult, bool isTokenExpired)
    {
        // A missing or empty auth_token in the response is handled as a server error.
        JToken serverResultString = JObject.Parse(serverResult.ToString());
        string response = (string)serverResultString.SelectToken("auth_token");

        if (!string.IsNullOrEmpty(response))
        {
            Singleton<ApiManager>.Instance.SetAuthToken(XORCipher.Encrypt(response));
            Singleton<SaveGame>.Instance.ForceInstantCommit();

            // Only the retry from OnRegisterError (isTokenExpired false) uploads stats as for a
            // new account.
            if (!isTokenExpired)
            {
                // The third callback clears the code and enters the offline state; the fourth only
                // clears it.
                if (!string.IsNullOrEmpty(Singleton<Player>.Instance.countryCode))
                    Singleton<ApiManager>.Instance.SavePlayersCountryCode(Singleton<Player>.Instance.countryCode,
                      null,
                      () =>
                      {
                          ClearCountryCode();
                          OnNoInternetConnection();
                      },
                      ClearCountryCode);

                Singleton<ApiManager>.Instance.SavePlayersEarnedMoney();
                Singleton<ApiManager>.Instance.SavePlayersFans();
                Singleton<ApiManager>.Instance.SavePlayersPrestige();
            }
        }
        else
        {
            OnServerError();
        }
    }

    private static void ClearCountryCode()
    {
        Singleton<Player>.Instance.countryCode = string.Empty;
        SaveGame.SaveString("countryCode", string.Empty, false);
    }

    private void OnRegisterError(string error, bool isTokenExpired)
    {
        // Example: an expired-token registration fails with "does not exist", so it retries once
        // with isTokenExpired false; any error on that retry goes to OnServerError, so it cannot
        // loop.
        if (error.Contains("does not exist") && isTokenExpired)
            OnPlayerDidNotReceiveTokenAfterImportingData(isTokenExpired: false);
        else
            OnServerError();
    }

    private void OnServerError()
    {
        if (ProblemWithServer.showWrongDateInformation)
        {
            ToggleButtons(false);
            Singleton<ProblemWithServer>.Instance.TryToShowPanel();

            // Unlike the else branch, this marks the game offline but starts no polling.
            isOnline = false;
            Singleton<ReportProblem>.Instance.ReportKnownProblem(Problem.WrongDateAndToken);
        }
        else
        {
            ShowProblemWithAccountPanel();
            Singleton<ReportProblem>.Instance.ReportKnownProblem(Problem.TokenInVersion101);
        }
    }

    public void OnNoInternetConnection()
    {
        if (isOnline)
        {
            ToggleButtons(false);
            TryToShowNoInternetConnectionPanel();
            isOnline = false;
            StartCoroutine(CheckInternetConnection());
        }
    }

    void ShowProblemWithAccountPanel()
    {
        Singleton<PanelManager>.Instance.ShowPanel(gameObject, string.Empty,
                         Background.MediumOrange, Panel.ProblemWithAccount,
                         isEscapable: true, closeButtonDirection: Direction.Left);

        // The close button is hidden although the panel is escapable.
        Singleton<PanelManager>.Instance.GetCloseButton(Panel.ProblemWithAccount).gameObject.SetActive(false);
    }

    private IEnumerator CheckInternetConnection()
    {
        var isConnected = false;
        // isConnected is captured by the callback; each pass issues a check, then waits
        // timeBetweenCheckingConnection seconds, and the loop ends after a callback reports a
        // connection.
        while (!isConnected)
        {
            InternetConnectionChecker.CheckConnection(hasConnection =>
            {
                if (hasConnection)
                {
                    isOnline = true;
                    ToggleButtons(true);

                    isConnected = true;
                }
            });
            yield return new WaitForSeconds(timeBetweenCheckingConnection);
        }
    }

    void ToggleButtons(bool active)
    {
        // Outside the Game scene nothing is toggled, though isOnline still changes.
        if (SceneManager.GetActiveScene().name.Equals("Game"))
        {
            if (buttons.Count == 0)
            {
                buttons = Singleton<Menu>.Instance.GetButtonsToHide();
            }

            foreach (GameObject button in buttons)
            {
                button.SetActive(active);
            }
        }
    }

    void TryToShowNoInternetConnectionPanel()
    {
        // Keeps a second copy of the panel from being shown.
        if (Singleton<PanelManager>.Instance.IsPanelVisible(Panel.NoInternetConnection))
            return;

		// Wires the header's Close button to close this panel through PanelManager.
		Singleton<PanelManager>.Instance.ShowPanel(gameObject, string.Empty,
						 Background.MediumRightToLeft, Panel.NoInternetConnection,
						 isEscapable: true, closeButtonDirection: Direction.Left,
		  headerButtonEvent: header => header.transform.Find("Close").GetComponent<Button>().onClick.AddListener(() => Singleton<PanelManager>.Instance.TryToClosePanel(Panel.NoInternetConnection)));
    }
}
