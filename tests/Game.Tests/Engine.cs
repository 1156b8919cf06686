using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Tests that touch the engine stand-in run one after another, each on a fresh engine and save folder.</summary>
[CollectionDefinition("engine", DisableParallelization = true)]
public class EngineCollection { }

public static class Engine
{
	public static string Fresh()
	{
		Scheduler.Reset();
		// The game's own static state that outlives a start: the server clock's offset.
		Player.serverTimeOffsetInSeconds = 0;
		string folder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		Application.persistentDataPath = folder;
		GooglePlayGames.PlayGamesPlatform.savedGamesFolder = folder + "-cloud";
		return folder;
	}
}
