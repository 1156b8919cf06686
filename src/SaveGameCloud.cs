/*
 * Moves the encrypted save data between the device and Google Play Games saved games. Save and
 * OnSignIn both go through PrepareCloudOperation, which runs the cloud step only when the local
 * user is authenticated and an Internet check succeeds. Each step opens the same file with
 * automatic conflict resolution and then chains callbacks: writing commits SaveGame's encrypted
 * data, and reading fetches the stored bytes. Both paths cache the bytes in b_SaveData and set
 * saveGameIsAvailable from its authToken entry. Load relies on that cache, so it must follow a
 * read or write; it merges local values into the cached data, hands the result to SaveGame, then
 * loads the Game scene.
 */
using System;
using Newtonsoft.Json;

using AnalyticsEvents;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

public class SaveGameCloud : Singleton<SaveGameCloud>
{
	/// <summary>
	/// True only when the last cached data holds an authToken key whose value is a non-empty
	/// string; both the write and read callbacks set it.
	/// </summary>
	[HideInInspector]
	public	bool								saveGameIsAvailable;


	//----------------------------------------------------
	// Private members.


	private const	string							ErrorMessage = "Unable to save/load game to GooglePlayGames: {0}";

	private const 	string							FileName = "savegame.dat";		// Unique file name per game.  Choose carefully!



	//----------------------------------------------------

	protected SaveGameCloud () { }


	/// <summary>
	/// Raw bytes from the last cloud write or read; Load decodes them through their Base64 form and
	/// replaces them with re-encrypted merged data.
	/// </summary>
	private byte[] b_SaveData;


	/// <summary>
	/// Failures here are only logged as warnings, so the caller is not told when the operation is
	/// skipped for being unauthenticated or offline, or when it throws.
	/// </summary>
	private static void PrepareCloudOperation(UnityAction cloudOperation)
	{
		if (!Social.localUser.authenticated)
		{
			Debug.LogWarning(string.Format(ErrorMessage, "not authenticated"));
			return;
		}

		// The result arrives through a callback, so cloudOperation may run after this method has
		// returned.
		InternetConnectionChecker.CheckConnection(
			internetConnectionIsAvailable =>
			{
				if (!internetConnectionIsAvailable)
				{
					Debug.LogWarning(string.Format(ErrorMessage, "no connection to the Internet"));
					return;
				}
				try
				{
					cloudOperation();
				}
				catch (Exception e)
				{
					Debug.LogWarning(string.Format(ErrorMessage, e));
				}
			});
	}




	/// <summary>
	/// Method-group delegates are cached in static fields so each call reuses one delegate instance
	/// rather than creating a new one.
	/// </summary>
	private static UnityAction hiddenCloudLoadingProcess;
	
	private static UnityAction hiddenCloudSavingProcess;



	/// <summary>
	/// Callback delegates created lazily, on first use, by the methods that pass them to the
	/// saved-game API.
	/// </summary>
	private static Action<SavedGameRequestStatus, ISavedGameMetadata> savedGameOpenedForWritingCallback;
	private static Action<SavedGameRequestStatus, ISavedGameMetadata> savedGameOpenedForReadingCallback;
	private static Action<SavedGameRequestStatus, ISavedGameMetadata> savedGameWrittenCallback;
	private static Action<SavedGameRequestStatus, byte[]> savedGameDataReadCallback;



	private static void SavingProcess()
	{
		if (savedGameOpenedForWritingCallback == null)
		{
			savedGameOpenedForWritingCallback = OnSavedGameOpenedForWriting;
		}
		// ReadNetworkOnly reads from the network rather than a local copy; on a conflict the
		// version with the longest play time is kept.
		PlayGamesPlatform.Instance.SavedGame.OpenWithAutomaticConflictResolution(FileName, DataSource.ReadNetworkOnly, ConflictResolutionStrategy.UseLongestPlaytime, savedGameOpenedForWritingCallback);
	}

	// We detect conflicts automatically by setting the flag, ConflictResolutionStrategy.UseLongestPlaytime,
	//  in the call to OpenWithAutomaticConflictResolution().
	// Arg									DataSource is read from network
	// Arg									ConflictResolutionStrategy specifies which version to save if there is a conflict.
	// OnSavedGameOpenedForWriting			Callback
	private static void OnSavedGameOpenedForWriting(SavedGameRequestStatus status, ISavedGameMetadata game)
	{
		if (status != SavedGameRequestStatus.Success)
		{
			ErrorSavingGameToCloud(status);
			return;
		}

		// Save the data

		var metaData =
			new SavedGameMetadataUpdate.Builder().WithUpdatedDescription("Saved at " + DateTime.Now).WithUpdatedPlayedTime(SaveGame.GetTimePlayed(default(DateTime))).Build();

		var data = SaveGame.PrepareEncryptedData(null);

		if (savedGameWrittenCallback == null)
		{
			savedGameWrittenCallback = OnSavedGameWritten;
		}
		PlayGamesPlatform.Instance.SavedGame.CommitUpdate(game, metaData, data, savedGameWrittenCallback);
		
		
		// Decodes the bytes just submitted and caches them, using the same authToken test as
		// OnSavedGameDataRead.
		SaveGameData saveGameData = Singleton<SaveGame>.Instance.GetSaveGameData(Convert.ToBase64String(data));
		Singleton<SaveGameCloud>.Instance.b_SaveData = data;
		Singleton<SaveGameCloud>.Instance.saveGameIsAvailable =
			saveGameData.dictionary.ContainsKey("authToken") &&
			string.IsNullOrEmpty((string)saveGameData.dictionary["authToken"]) == false;
	}


	/// <summary>
	/// status is not used, so every save failure shows the same error in the settings panel.
	/// </summary>
	private static void ErrorSavingGameToCloud(SavedGameRequestStatus status)
	{
		//Display error for player
		SettingsPanel.Instance.OnSaveError();
	}


	public static void Save()
	{
		if (hiddenCloudSavingProcess == null)
		{
			hiddenCloudSavingProcess = SavingProcess;
		}
		PrepareCloudOperation(hiddenCloudSavingProcess);
	}


	/// <summary>
	/// Second stage of saving: on success it confirms in the settings panel and raises the
	/// saved-to-cloud event.
	/// </summary>
	private static void OnSavedGameWritten(SavedGameRequestStatus status, ISavedGameMetadata game)
	{
		if (status != SavedGameRequestStatus.Success)
		{
			ErrorSavingGameToCloud(status);
			return;
		}
		SettingsPanel.Instance.OnSaveSucces();
		
		EventsManagerMethods.OnSaveGameWasSavedToCloud();
	}
	


	private static void LoadingProcess()
	{
		if (savedGameOpenedForReadingCallback == null)
		{
			savedGameOpenedForReadingCallback = OnSavedGameOpenedForReading;
		}
		PlayGamesPlatform.Instance.SavedGame.OpenWithAutomaticConflictResolution(FileName, DataSource.ReadNetworkOnly, ConflictResolutionStrategy.UseLongestPlaytime, savedGameOpenedForReadingCallback);
	}
	
	/// <summary>
	/// Second stage of loading: reads the bytes of the file chosen by conflict resolution.
	/// </summary>
	private static void OnSavedGameOpenedForReading(SavedGameRequestStatus status, ISavedGameMetadata game)
	{
		if (status != SavedGameRequestStatus.Success)
		{
			ErrorLoadingGameFromCloud(status);
			return;
		}
		if (savedGameDataReadCallback == null)
		{
			savedGameDataReadCallback = OnSavedGameDataRead;
		}
		PlayGamesPlatform.Instance.SavedGame.ReadBinaryData(game, savedGameDataReadCallback);
	}

	private static void OnSavedGameDataRead(SavedGameRequestStatus status, byte[] data)
	{
		// Empty data counts as a load failure, so an empty cloud file never replaces the cache.
		if (status != SavedGameRequestStatus.Success || data.Length == 0)
		{
			ErrorLoadingGameFromCloud(status);
			return;
		}
		SaveGameData saveGameData = Singleton<SaveGame>.Instance.GetSaveGameData(Convert.ToBase64String(data));
		Singleton<SaveGameCloud>.Instance.b_SaveData = data;
		Singleton<SaveGameCloud>.Instance.saveGameIsAvailable = saveGameData.dictionary.ContainsKey("authToken") && string.IsNullOrEmpty((string) saveGameData.dictionary["authToken"]) == false;

		// Only the Register scene shows the cloud-loading panel; in other scenes the data is just
		// cached until Load runs.
		if (SceneManager.GetActiveScene().name == "Register")
		{
			LoginManager.Instance.ShowLoadingFromCloudPanel();
		}
	}
	

	private static void ErrorLoadingGameFromCloud(SavedGameRequestStatus status)
	{
		Debug.LogWarning("Error loading game from GooglePlayGames cloud. Status: " + status);
		//Display error for player
		SettingsPanel.Instance.OnLoadError();
	}

	
	public void OnSignIn()
	{
		if (hiddenCloudLoadingProcess == null)
		{
			hiddenCloudLoadingProcess = LoadingProcess;
		}
		PrepareCloudOperation(hiddenCloudLoadingProcess);
	}

	
	/// <summary>
	/// Local values are read before the cloud data is decoded so they can overwrite its entries;
	/// because SaveData ignores null or empty values, the cloud entry for a key survives when no
	/// local value exists.
	/// </summary>
	public void Load()
	{
		string company =
			Singleton<Player>.Instance.company;
		string leaveCompany =
			SaveGame.GetString("leaveCompany", null);
		string takingOverCompany =
			SaveGame.GetString("takingOverCompany", null);
		string detectionOfCheating =
			SaveGame.GetString("detectionOfCheating", null);
		string codeSettings =
			SaveGame.GetString("settings", null);

		SaveGameData saveGameData =
			Singleton<SaveGame>.Instance.GetSaveGameData(Convert.ToBase64String(b_SaveData));

		//	When downloading from the cloud, save the name of the company from the local file rather then from the cloud file.
		if (string.IsNullOrEmpty(company) && saveGameData.dictionary.ContainsKey("company") &&
		    string.IsNullOrEmpty((string)saveGameData.dictionary["company"]) == false)
		{
		}
		else
		{
			// Runs unless the local company is empty while the cloud holds a non-empty company; in
			// that case the cloud's company, leaveCompany and takingOverCompany entries are kept.
			SaveData("company", company, saveGameData);
			SaveData("leaveCompany", leaveCompany, saveGameData);
			SaveData("takingOverCompany", takingOverCompany, saveGameData);
		}

		CompanyTasksData companyTasksData = new CompanyTasksData();
		// Company tasks are reset with participation allowed one hour ahead in UTC; for example, a
		// load at 12:00 UTC allows taking part from 13:00 UTC.
		companyTasksData.timeWhenPlayerCanTakePart = DateTime.UtcNow.AddHours(1.0);
		SaveData("companyTasks", JsonConvert.SerializeObject(companyTasksData), saveGameData);


		SaveData("detectionOfCheating", detectionOfCheating, saveGameData);
		SaveData("settings", codeSettings, saveGameData);

		// The merged dictionary is re-encrypted and passed to SaveGame before that object is
		// destroyed and the Game scene is requested.
		b_SaveData = SaveGame.PrepareEncryptedData(saveGameData);
		Singleton<SaveGame>.Instance.LoadSaveGameFromCloud(b_SaveData);
		UnityEngine.Object.Destroy(Singleton<SaveGame>.Instance.gameObject);
		SceneManager.LoadScene("Game");
		
		// Unity applies LoadScene after the current frame, so Player is reloaded, and its
		// coroutine starts on this object, before the new scene runs.
		Singleton<Player>.Instance.Load();
		StartCoroutine(Singleton<Player>.Instance.TryToLoadCompanyNameFromServer());

		EventsManagerMethods.OnSaveGameWasLoadedFromCloud();
	}
	
	
	/// <summary>
	/// Adds value under key or replaces the existing value; a null or empty value leaves the
	/// dictionary unchanged.
	/// </summary>
	private static void SaveData(string key, string value, SaveGameData saveGameData)
	{
		if (string.IsNullOrEmpty(value) == false)
		{
			if (saveGameData.dictionary.ContainsKey(key) == false)
			{
				saveGameData.dictionary.Add(key, value);
			}
			else
			{
				saveGameData.dictionary[key] = value;
			}
		}
	}
}
