/*
 * Chooses which scene to open once saved data has finished loading. While enabled, it listens for
 * "saveGameLoadingCompleted" and then takes one of three routes. With no stored nick and no old
 * data, it opens registration. With old data but no nick, it imports that data, registers with the
 * server, commits the save and opens the game. Otherwise, it sets the server time and then opens
 * the game.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using Newtonsoft.Json.Linq;

public class GameLoadingController : MonoBehaviour
{
    private void OnEnable()
    {
        EventManager.AddListener("saveGameLoadingCompleted", new UnityEngine.Events.UnityAction(OnSaveGameLoaded));
    }

    private void OnSaveGameLoaded()
    {
        string token = SaveGame.GetString("nick",null);
        string path = SaveGame.GetString("authToken",null);

        bool exist = !string.IsNullOrEmpty(token);
        bool oldDataFound = ImportData.IsOldDataAvailable();

        if (!exist && !oldDataFound)
        {
            SceneManager.LoadScene("Register");
        }
        else if (!exist && oldDataFound)
        {
            ImportData.LoadOldData(()=>{
                Singleton<ApiManager>.Instance.Register(PlayerPrefs.GetString("Nick"),true,(data) =>
                {
                    // Reads the "auth_token" field from the JSON response, and stores it encrypted
                    // only when it is present.
                    string authToken = (string)JObject.Parse(data.ToString())["auth_token"];

                    if (!string.IsNullOrEmpty(authToken))
                    {
                        Singleton<ApiManager>.Instance.SetAuthToken(XORCipher.Encrypt(authToken));
                    }
                    Singleton<SaveGame>.Instance.ForceInstantCommit();
                    StartCoroutine(LoadGameSceneInNextFrame());
                }, ()=>
                {
                    // Whichever register callback runs, the save is committed before the game
                    // scene loads.
                    Singleton<SaveGame>.Instance.ForceInstantCommit();
                    StartCoroutine(LoadGameSceneInNextFrame());
                }, (error) =>
                {
                    Singleton<SaveGame>.Instance.ForceInstantCommit();
                    StartCoroutine(LoadGameSceneInNextFrame());
                });
            });
        }
        else
            Singleton<ApiManager>.Instance.SetServerTime(() =>
            {
                StartCoroutine(LoadGameSceneInNextFrame());
            });
    }

    IEnumerator LoadGameSceneInNextFrame()
    {
        // Waits one frame before switching scenes.
        yield return null;
        SceneManager.LoadScene("Game");
    }

    private void Start()
    {
        Testing.OnGameWasStarted();
    }

    private void OnDisable()
    {
        // Removes the listener added in OnEnable, so a disabled controller no longer reacts to the
        // event.
        EventManager.RemoveListener("saveGameLoadingCompleted", new UnityEngine.Events.UnityAction(OnSaveGameLoaded));
    }
}
