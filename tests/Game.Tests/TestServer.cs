using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using GameServer;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The server stand-in for the tests. ApiUrls reads API_URL once, so the address (a free loopback port) is
/// fixed when the test assembly loads; each test then starts its own server on it with fresh state.
/// </summary>
public static class TestServer
{
	public static int Port { get; private set; }

	[ModuleInitializer]
	internal static void ChoosePort()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		Port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		Environment.SetEnvironmentVariable("API_URL", "http://127.0.0.1:" + Port);
	}

	public static RunningServer Start()
	{
		return GameServer.Program.Start("http://127.0.0.1:" + Port);
	}

	/// <summary>The real start, with a server stand-in running: a new player registered as the nick, in the Game scene.</summary>
	public static void Register(string nick, Action beforeTheSceneStarts = null)
	{
		Host.Program.Start();
		Host.Program.Command("wait 1");
		Host.Program.Command("call LoginManager.Register " + nick);
		beforeTheSceneStarts?.Invoke();
		Host.Program.Command("wait 1");
		Assert.Equal("Game", SceneManager.GetActiveScene().name);
		// The game clock starts from the machine's; it is set to a morning of the day shift, so that no
		// test depends on the time of day.
		Player player = Singleton<Player>.Instance;
		player.dateTime = player.startOrCollectedOfDaysAchievementDateTime = new DateTime(2021, 3, 1, 9, 0, 0);
		Singleton<ProductionController>.Instance.UpdateShift(player.dateTime);
	}
}
