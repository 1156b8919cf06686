// Stand-in for Google Play Games (GooglePlayGames, .BasicApi, .BasicApi.SavedGame): sign-in always succeeds
// as a local player; saved games are kept in local files in the cloud's own folder (PlayGamesPlatform.savedGamesFolder),
// outside the save folder, so another save folder (a new device) finds them.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

namespace GooglePlayGames.BasicApi
{
	public struct PlayGamesClientConfiguration
	{
		public bool EnableSavedGames { get; private set; }

		public class Builder
		{
			bool enableSavedGames;
			public Builder EnableSavedGames() { enableSavedGames = true; return this; }
			public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration { EnableSavedGames = enableSavedGames }; }
		}
	}

	public enum DataSource { ReadCacheOrNetwork, ReadNetworkOnly }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
	public enum SavedGameRequestStatus { Success = 1, TimeoutError = -1, InternalError = -2, AuthenticationError = -3, BadInputError = -4 }
	public enum ConflictResolutionStrategy { UseLongestPlaytime, UseOriginal, UseUnmerged, UseManual, UseLastKnownGood, UseMostRecentlySaved }

	public interface ISavedGameMetadata
	{
		bool IsOpen { get; }
		string Filename { get; }
		string Description { get; }
		TimeSpan TotalTimePlayed { get; }
		DateTime LastModifiedTimestamp { get; }
	}

	public struct SavedGameMetadataUpdate
	{
		public bool IsDescriptionUpdated { get { return UpdatedDescription != null; } }
		public string UpdatedDescription { get; private set; }
		public bool IsPlayedTimeUpdated { get { return UpdatedPlayedTime.HasValue; } }
		public TimeSpan? UpdatedPlayedTime { get; private set; }

		public struct Builder
		{
			string description;
			TimeSpan? playedTime;
			public Builder WithUpdatedDescription(string description) { this.description = description; return this; }
			public Builder WithUpdatedPlayedTime(TimeSpan newPlayedTime) { playedTime = newPlayedTime; return this; }
			public SavedGameMetadataUpdate Build() { return new SavedGameMetadataUpdate { UpdatedDescription = description, UpdatedPlayedTime = playedTime }; }
		}
	}

	public interface ISavedGameClient
	{
		void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
		void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);
		void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
	}
}

namespace GooglePlayGames
{
	/// <summary>A saved game: a data file and a metadata file (description, time played) in the saved-games folder.</summary>
	class LocalSavedGame : ISavedGameMetadata
	{
		public bool IsOpen { get; set; }
		public string Filename { get; set; }
		public string Description { get; set; }
		public TimeSpan TotalTimePlayed { get; set; }
		public DateTime LastModifiedTimestamp { get; set; }
	}

	class LocalSavedGameClient : ISavedGameClient
	{
		static string Folder { get { return PlayGamesPlatform.savedGamesFolder; } }
		static string DataPath(string filename) { return Path.Combine(Folder, filename); }
		static string MetaPath(string filename) { return Path.Combine(Folder, filename + ".meta"); }

		/// <summary>
		/// DataSource and ConflictResolutionStrategy are ignored. The one local copy is always
		/// opened, never a network version or a conflicting one.
		/// </summary>
		public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
		{
			if (!Social.localUser.authenticated || string.IsNullOrEmpty(filename))
			{
				callback(Social.localUser.authenticated ? SavedGameRequestStatus.BadInputError : SavedGameRequestStatus.AuthenticationError, null);
				return;
			}
			LocalSavedGame game = new LocalSavedGame { IsOpen = true, Filename = filename, Description = "" };
			if (File.Exists(MetaPath(filename)))
			{
				string[] meta = File.ReadAllLines(MetaPath(filename));
				game.Description = meta[0];
				game.TotalTimePlayed = TimeSpan.FromTicks(long.Parse(meta[1]));
				game.LastModifiedTimestamp = File.GetLastWriteTime(DataPath(filename));
			}
			callback(SavedGameRequestStatus.Success, game);
		}

		public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
		{
			if (metadata == null || !metadata.IsOpen)
			{
				completedCallback(SavedGameRequestStatus.BadInputError, null);
				return;
			}
			completedCallback(SavedGameRequestStatus.Success, File.Exists(DataPath(metadata.Filename)) ? File.ReadAllBytes(DataPath(metadata.Filename)) : new byte[0]);
		}

		public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
		{
			LocalSavedGame game = metadata as LocalSavedGame;
			if (game == null || !game.IsOpen || updatedBinaryData == null)
			{
				callback(SavedGameRequestStatus.BadInputError, null);
				return;
			}
			if (updateForMetadata.IsDescriptionUpdated) game.Description = updateForMetadata.UpdatedDescription;
			if (updateForMetadata.IsPlayedTimeUpdated) game.TotalTimePlayed = updateForMetadata.UpdatedPlayedTime.Value;
			Directory.CreateDirectory(Folder);
			// Writes to local files, whereas Play Games uploads the data and metadata to the
			// player's cloud save.
			File.WriteAllBytes(DataPath(game.Filename), updatedBinaryData);
			File.WriteAllLines(MetaPath(game.Filename), new[] { (game.Description ?? "").Replace("\n", " "), game.TotalTimePlayed.Ticks.ToString() });
			game.LastModifiedTimestamp = DateTime.Now;
			game.IsOpen = false;
			callback(SavedGameRequestStatus.Success, game);
		}
	}

	/// <summary>The Play Games platform: once activated it is Social.Active, and its local user signs in at once.</summary>
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		static PlayGamesPlatform instance;
		PlayGamesClientConfiguration configuration;
		bool signedIn;
		readonly ISavedGameClient savedGameClient = new LocalSavedGameClient();

		public static bool DebugLogEnabled { get; set; }
		/// <summary>The stand-in's cloud: the folder the saved games are kept in (the host sets it from CLOUD_SAVE).</summary>
		public static string savedGamesFolder { get; set; } = Path.Combine(Path.GetTempPath(), "game-cloud");
		public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }

		/// <summary>As the plug-in: a second call is ignored, so the platform (and its sign-in) lives on across scenes.</summary>
		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
			if (instance == null) instance = new PlayGamesPlatform { configuration = configuration };
		}

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return signedIn; } }
		/// <summary>
		/// Once signed in, the name and id are fixed values, not those of a real account.
		/// </summary>
		public string userName { get { return signedIn ? "Player" : ""; } }
		public string id { get { return signedIn ? "local-player" : ""; } }

		public void Authenticate(Action<bool> callback)
		{
			// Sign-in always succeeds at once with no sign-in screen, whereas the Play Games
			// plug-in can fail or be cancelled.
			signedIn = true;
			callback?.Invoke(true);
		}

		/// <summary>The saved games, when the configuration enabled them.</summary>
		public ISavedGameClient SavedGame { get { return configuration.EnableSavedGames ? savedGameClient : null; } }
	}
}
