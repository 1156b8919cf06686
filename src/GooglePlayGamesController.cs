/*
 * Configures Google Play Games with saved games enabled when the singleton starts, then tries to
 * sign the player in. Sign-in is attempted only on Android, skipped if already authenticated or
 * offline, and on success SaveGameCloud is notified.
 */
#define ENABLE_LOG

using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class GooglePlayGamesController : Singleton<GooglePlayGamesController>
{
    protected GooglePlayGamesController() { }

    // Start is called before the first frame update
    private void Start()
    {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration
            .Builder()
            .EnableSavedGames()
            .Build();
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.InitializeInstance(config);
        // Activate follows InitializeInstance so the configured platform backs the Social calls
        // used in SignIn.
        PlayGamesPlatform.Activate();
        SignIn();
    }

    private static void SignIn()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        if (Social.localUser.authenticated)
        {
            return;
        }
        // Authentication runs only from this callback, and only once a connection is confirmed.
        InternetConnectionChecker.CheckConnection((bool isConnected) =>
        {
            if (!isConnected)
            {
                return;
            }
            // authenticate user:
            Social.localUser.Authenticate((bool success) =>
            {
                if (!success)
                {
                    Debug.LogWarning("Error GooglePlayGames authentication");
                }
                else
                {
                    // Reached only after a successful sign-in.
                    SaveGameCloud.Instance.OnSignIn();
                }
            });
        });
    }
}
