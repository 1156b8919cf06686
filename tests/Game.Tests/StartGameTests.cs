/*
 * Covers the start of the game: a new player's registration, a returning player's start from the
 * save, the import of old PlayerPrefs keys, a start with no server, nick validation and the
 * encrypted save file. Most tests run a TestServer and start the host with Host.Program.Start,
 * wait in simulated seconds, and then compare the client singletons with the server records, which
 * are read under the gate lock. The last test uses SaveGame alone, without the host or a server.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using GameServer;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[Collection("engine")]
public class StartGameTests
{
	public StartGameTests() { Engine.Fresh(); }

	static void StartAndRegister(string nick)
	{
		Host.Program.Start();
		Host.Program.Command("wait 1");
		// Unlike the settings tests' helper, this one checks only the starting scene. Each caller
		// asserts the outcome itself, so refused registrations can be tested too.
		Assert.Equal("Register", SceneManager.GetActiveScene().name);
		Host.Program.Command("call LoginManager.Register " + nick);
		Host.Program.Command("wait 1");
	}

	[Fact]
	public void ANewPlayerRegistersAndEntersTheGameWithStartingMoneyAnd25Crystals()
	{
		using RunningServer server = TestServer.Start();
		StartAndRegister("Ann");

		Assert.Equal("Game", SceneManager.GetActiveScene().name);
		Assert.Equal("Ann", Player.Instance.nick);
		Assert.Equal(10000UL, Player.Instance.money);
		Assert.Equal(25L, Player.Instance.crystals);
		string token = SaveGame.GetString("authToken");
		lock (server.State.gate)
		{
			Assert.Equal(25L, server.State.players["Ann"].crystals);
			// The saved token is kept XOR-encrypted. The server knows only the decrypted form,
			// never the stored one.
			Assert.True(server.State.tokens.ContainsKey(XORCipher.Decrypt(token)));
			Assert.False(server.State.tokens.ContainsKey(token));
		}
	}

	[Fact]
	public void AReturningPlayerEntersTheGameWithTheSavedValuesAndTheServerTime()
	{
		using RunningServer server = TestServer.Start();
		StartAndRegister("Ben");
		Player.SetFans(321);
		Player.AddPrestige();
		Host.Program.Quit();

		// A large offset is set before the restart. After the start it must be below 60 seconds,
		// which shows the offset is worked out again from the server's time.
		Player.serverTimeOffsetInSeconds = 100000;
		Host.Program.Start();
		Host.Program.Command("wait 1");

		Assert.Equal("Game", SceneManager.GetActiveScene().name);
		Assert.Equal("Ben", Player.Instance.nick);
		Assert.Equal(10000UL, Player.Instance.money);
		Assert.Equal(25L, Player.Instance.crystals);
		Assert.Equal(321L, Player.Instance.fans);
		Assert.Equal(1, Player.Instance.prestige);
		Assert.True(ApiManager.Instance.serverDateTime.HasValue);
		Assert.True(Math.Abs(Player.serverTimeOffsetInSeconds) < 60);
	}

	[Fact]
	public void ThePlayersDataFromTheOldVersionIsImportedAndTheNickRegistered()
	{
		using RunningServer server = TestServer.Start();
		// These are the keys the previous version stored. Two seconds give the import and the
		// registration of the imported nick time to finish.
		PlayerPrefs.SetString("Nick", "Olga");
		PlayerPrefs.SetString("Monety", "5000");
		PlayerPrefs.SetInt("Waluta", 40);
		PlayerPrefs.SetInt("Fani", 12);

		Host.Program.Start();
		// Only a nick was imported here, with no token, so the host registers the nick with the
		// server as part of the import before entering the game.
		Host.Program.Command("wait 2");

		Assert.Equal("Game", SceneManager.GetActiveScene().name);
		Assert.Equal("Olga", Player.Instance.nick);
		Assert.Equal(5000UL, Player.Instance.money);
		Assert.Equal(40L, Player.Instance.crystals);
		lock (server.State.gate) Assert.Equal(12L, server.State.players["Olga"].fans);
		Assert.True(ApiManager.Instance.HasToken());
	}

	[Fact]
	public void WithTheServerStoppedTheNoConnectionPanelShowsAndTheGameGoesOnWhenItIsBack()
	{
		// The first server stops when this block ends. The host then starts from its save with
		// nothing to answer.
		using (RunningServer first = TestServer.Start())
		{
			StartAndRegister("Cyd");
			Host.Program.Quit();
		}

		Host.Program.Start();
		Host.Program.Command("wait 2");
		Assert.Equal("Game", SceneManager.GetActiveScene().name);
		Assert.True(PanelManager.Instance.IsPanelVisible(Panel.NoInternetConnection));
		Assert.False(NoInternetConnection.Instance.isOnline);

		using RunningServer again = TestServer.Start();
		// Seven simulated seconds give the connection check time to reach the new server and
		// report online again.
		Host.Program.Command("wait 7");
		Assert.True(NoInternetConnection.Instance.isOnline);
	}

	[Fact]
	public void AnEmptyNickRegistersNothing()
	{
		using RunningServer server = TestServer.Start();
		// The nick is written as a pair of quotes, so the command carries an empty nick.
		StartAndRegister("\"\"");

		Assert.Equal("Register", SceneManager.GetActiveScene().name);
		lock (server.State.gate) Assert.Empty(server.State.players);
	}

	[Fact]
	public void ANickTooShortTooLongOrWithOtherCharactersIsRefused()
	{
		using RunningServer server = TestServer.Start();
		// Each refusal's message is read with show before the next attempt replaces it. The 36
		// characters are well past the length limit, and the slash is outside letters and digits.
		StartAndRegister("Q");
		Assert.Contains("przynajmniej z 3 znaków", Host.Program.Command("show"));
		Host.Program.Command("call LoginManager.Register " + new string('N', 36));
		Assert.Contains("najwyżej 16 znaków", Host.Program.Command("show"));
		Host.Program.Command("call LoginManager.Register A/B");
		Assert.Contains("tylko litery i cyfry", Host.Program.Command("show"));
		Host.Program.Command("wait 1");

		Assert.Equal("Register", SceneManager.GetActiveScene().name);
		lock (server.State.gate) Assert.Empty(server.State.players);
	}

	[Fact]
	public void ANickTheServerHoldsIsRefused()
	{
		using RunningServer server = TestServer.Start();
		// The nick is taken on the server before the client tries it, so only the server can
		// refuse it.
		lock (server.State.gate) server.State.players["Taken"] = new PlayerRecord { nick = "Taken" };
		StartAndRegister("Taken");

		Assert.Equal("Register", SceneManager.GetActiveScene().name);
		Assert.Contains("already taken", Host.Program.Command("show"));
		Assert.False(ApiManager.Instance.HasToken());
	}

	[Fact]
	public void TheSaveKeepsEachTypeOfValueEncryptedInItsFile()
	{
		// One value of each kind is saved, with the extremes for long and ulong so their full
		// range is covered.
		SaveGame.SaveString("text", "secret nick");
		SaveGame.SaveInt("int", -7);
		SaveGame.SaveLong("long", long.MinValue);
		SaveGame.SaveUlong("ulong", ulong.MaxValue);
		SaveGame.SaveFloat("float", 1.25f);
		SaveGame.SaveBool("bool", true);
		// The commit writes the file right away so its bytes can be read. The scheduler reset
		// drops any work still pending from these saves.
		SaveGame.Instance.ForceInstantCommit();
		Scheduler.Reset();

		byte[] file = File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "savegame.dat"));
		// The nick must not appear as plain text anywhere in the file.
		Assert.DoesNotContain("secret nick", Encoding.UTF8.GetString(file));
		Assert.Equal("secret nick", SaveGame.GetString("text"));
		Assert.Equal(-7, SaveGame.GetInt("int"));
		Assert.Equal(long.MinValue, SaveGame.GetLong("long"));
		Assert.Equal(ulong.MaxValue, SaveGame.GetUlong("ulong"));
		Assert.Equal(1.25f, SaveGame.GetFloat("float"));
		Assert.True(SaveGame.GetBool("bool"));
		// A key that was never saved gives null rather than throwing.
		Assert.Null(SaveGame.GetString("missing"));
		// GetSaveGameData takes the file's content as base64 and decrypts it back into the
		// dictionary.
		Assert.Equal("secret nick", (string)SaveGame.Instance.GetSaveGameData(Convert.ToBase64String(file)).dictionary["text"]);
	}
}
