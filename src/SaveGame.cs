/*
 * Holds the save as an in-memory key-value dictionary, read from an AES-encrypted JSON file under
 * persistentDataPath in Awake or on first access. Setters mark it changed, and Update writes it
 * once a second has passed since the first unsaved change. Pausing, quitting and leaving the scene
 * also write it. Each write stamps the time played and the UTC time of the write, which the next
 * load turns into offline seconds. The file, the error-report text and cloud saves share one byte
 * layout: a random IV followed by the ciphertext.
 */
using System;
using System.IO;
using System.Numerics;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The save of every scene: read from an encrypted file at start, kept in memory, written back a
/// second after a change, on ForceInstantCommit and when the scene or the game ends.
/// </summary>
public class SaveGame : Singleton<SaveGame>
{
	private const string FileName = "savegame.dat";
	/// <summary>
	/// The AES key is the SHA-256 of this text (see CreateAes), so changing it makes every existing
	/// save unreadable.
	/// </summary>
	private const string Passphrase = "idle car factory save";
	private const float CommitDelay = 1f;

	private SaveGameData data;
	private bool changed;
	private float timeOfChange;
	/// <summary>
	/// Summed from unscaled time, so changing Time.timeScale does not slow it.
	/// </summary>
	private double timePlayed;
	private double offlineTime;

	protected SaveGame() { }

	private static string FilePath { get { return Path.Combine(Application.persistentDataPath, FileName); } }

	/// <summary>
	/// Static Set and Get can run before Awake, so the first access loads the file.
	/// </summary>
	private SaveGameData Data
	{
		get
		{
			if (data == null)
			{
				Load();
			}
			return data;
		}
	}

	private void Awake()
	{
		if (data == null)
		{
			Load();
		}
	}

	private void Start()
	{
		EventManager.TriggerEvent("saveGameLoadingCompleted");
	}

	private void Update()
	{
		timePlayed += Time.unscaledDeltaTime;
		// timeOfChange marks the first unsaved change, so later changes do not postpone the write:
		// changes at 10.0 s and 10.5 s are written at 11.0 s.
		if (changed && Time.unscaledTime - timeOfChange >= CommitDelay)
		{
			Commit();
		}
	}

	private void OnApplicationPause(bool pauseStatus)
	{
		// Only the move into the background writes; resuming does nothing here.
		if (pauseStatus)
		{
			Commit();
		}
	}

	private void OnApplicationQuit()
	{
		Commit();
	}

	private void OnDestroy()
	{
		// Only a change is written on leaving a scene, so the time of the last write (the time away)
		// reaches the next scene's save.
		if (data != null && changed)
		{
			Commit();
		}
	}

	private void Load()
	{
		// A fresh save comes first, so a missing or unreadable file leaves an empty save, which
		// the next commit writes over the file.
		data = new SaveGameData();
		if (File.Exists(FilePath))
		{
			try
			{
				data = Decrypt(File.ReadAllBytes(FilePath));
			}
			catch (Exception e)
			{
				Debug.LogWarning("The save could not be read: " + e.Message);
			}
		}
		object value;
		// Numbers come back from JSON as other numeric types, so Convert with the invariant
		// culture reads them.
		timePlayed = data.dictionary.TryGetValue(SaveKeyName.TIME_PLAYED, out value) ? Convert.ToDouble(value, CultureInfo.InvariantCulture) : 0;
		// SAVED_AT is stored as a JSON date string, so it is deserialized back; a clock set
		// earlier than the stamp gives 0, not a negative time.
		offlineTime = data.dictionary.TryGetValue(SaveKeyName.SAVED_AT, out value) ? Math.Max(0, (DateTime.UtcNow - JsonConvert.DeserializeObject<DateTime>((string)value)).TotalSeconds) : 0;
	}

	private void Commit()
	{
		// The flag is cleared before writing, so a change made during the write starts a new
		// delay.
		changed = false;
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllBytes(FilePath, PrepareEncryptedData(GetCurrentData()));
	}

	public void ForceInstantCommit()
	{
		Commit();
	}

	private static void Set(string key, object value, bool instantCommit)
	{
		SaveGame saveGame = Instance;
		// An existing key is overwritten; Instance creates a SaveGame object if the scene has
		// none.
		saveGame.Data.dictionary[key] = value;
		if (instantCommit)
		{
			saveGame.Commit();
		}
		else
		{
			saveGame.MarkChanged();
		}
	}

	private void MarkChanged()
	{
		if (!changed)
		{
			changed = true;
			timeOfChange = Time.unscaledTime;
		}
	}

	private static object Get(string key)
	{
		object value;
		return Instance.Data.dictionary.TryGetValue(key, out value) ? value : null;
	}

	public static void SaveString(string key, string value, bool instantCommit = false) { Set(key, value, instantCommit); }
	public static void SaveInt(string key, int value, bool instantCommit = false) { Set(key, value, instantCommit); }
	public static void SaveLong(string key, long value, bool instantCommit = false) { Set(key, value, instantCommit); }
	public static void SaveUlong(string key, ulong value, bool instantCommit = false) { Set(key, value, instantCommit); }
	public static void SaveFloat(string key, float value, bool instantCommit = false) { Set(key, value, instantCommit); }
	public static void SaveBool(string key, bool value, bool instantCommit = false) { Set(key, value, instantCommit); }

	public static string GetString(string key, string defaultValue = null)
	{
		object value = Get(key);
		// Stored values may come back as longs, doubles or strings after JSON, so each getter
		// converts with the invariant culture.
		return value == null ? defaultValue : Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	public static int GetInt(string key, int defaultValue = 0)
	{
		object value = Get(key);
		return value == null ? defaultValue : Convert.ToInt32(value, CultureInfo.InvariantCulture);
	}

	public static long GetLong(string key, long defaultValue = 0)
	{
		object value = Get(key);
		return value == null ? defaultValue : Convert.ToInt64(value, CultureInfo.InvariantCulture);
	}

	public static ulong GetUlong(string key, ulong defaultValue = 0)
	{
		object value = Get(key);
		// Json.NET reads numbers above long.MaxValue back as BigInteger.
		if (value is BigInteger)
		{
			return (ulong)(BigInteger)value;
		}
		return value == null ? defaultValue : Convert.ToUInt64(value, CultureInfo.InvariantCulture);
	}

	public static float GetFloat(string key, float defaultValue = 0)
	{
		object value = Get(key);
		return value == null ? defaultValue : Convert.ToSingle(value, CultureInfo.InvariantCulture);
	}

	public static bool GetBool(string key, bool defaultValue = false)
	{
		object value = Get(key);
		return value == null ? defaultValue : Convert.ToBoolean(value, CultureInfo.InvariantCulture);
	}

	public void Remove(string key)
	{
		// Only a key that was present marks the save changed.
		if (Data.dictionary.Remove(key))
		{
			MarkChanged();
		}
	}

	/// <summary>
	/// Time played over all sessions, this one included.
	/// </summary>
	public static TimeSpan GetTimePlayed(DateTime until = default(DateTime))
	{
		TimeSpan played = TimeSpan.FromSeconds(Instance.timePlayed);
		// With 3600 s played and until set 10 minutes from now, the result is 70 minutes; the
		// default until means now.
		return until == default(DateTime) ? played : played + (until - DateTime.UtcNow);
	}

	/// <summary>
	/// Seconds between the last write of the save and its load at the start of this scene.
	/// </summary>
	public double GetOfflineTime()
	{
		// Computed once in Load; a cloud load does not change it.
		return offlineTime;
	}

	/// <summary>
	/// The given save, or this one with its time played and date brought up to now, encrypted.
	/// </summary>
	public static byte[] PrepareEncryptedData(SaveGameData saveGameData)
	{
		if (saveGameData == null)
		{
			saveGameData = Instance.GetCurrentData();
		}
		using (Aes aes = CreateAes())
		{
			// A new IV for every write, stored in front of the ciphertext so Decrypt can read it
			// back.
			aes.GenerateIV();
			byte[] plain = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(saveGameData));
			byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
			byte[] result = new byte[aes.IV.Length + cipher.Length];
			Buffer.BlockCopy(aes.IV, 0, result, 0, aes.IV.Length);
			Buffer.BlockCopy(cipher, 0, result, aes.IV.Length, cipher.Length);
			return result;
		}
	}

	private SaveGameData GetCurrentData()
	{
		Data.dictionary[SaveKeyName.TIME_PLAYED] = timePlayed;
		// The date is stored as a JSON string, which Load deserializes back to a DateTime.
		Data.dictionary[SaveKeyName.SAVED_AT] = JsonConvert.SerializeObject(DateTime.UtcNow);
		return Data;
	}

	/// <summary>
	/// This save, encrypted, as text (sent with error reports).
	/// </summary>
	public static string GetSaveGameData()
	{
		// Passing null stamps and encrypts the current save.
		return Convert.ToBase64String(PrepareEncryptedData(null));
	}

	public SaveGameData GetSaveGameData(string encryptedData)
	{
		return Decrypt(Convert.FromBase64String(encryptedData));
	}

	/// <summary>
	/// Replaces the save with one read from the cloud and writes it at once.
	/// </summary>
	public void LoadSaveGameFromCloud(byte[] encryptedData)
	{
		// Decrypt runs first, so bad data throws before the current save is replaced.
		data = Decrypt(encryptedData);
		object value;
		if (data.dictionary.TryGetValue(SaveKeyName.TIME_PLAYED, out value))
		{
			timePlayed = Convert.ToDouble(value, CultureInfo.InvariantCulture);
		}
		Directory.CreateDirectory(Application.persistentDataPath);
		// The bytes are written as received, so the cloud save's own SAVED_AT stays in the file.
		File.WriteAllBytes(FilePath, encryptedData);
		changed = false;
	}

	private static SaveGameData Decrypt(byte[] encryptedData)
	{
		using (Aes aes = CreateAes())
		{
			// AES has a 128-bit block, so the IV is the first 16 bytes.
			byte[] iv = new byte[aes.BlockSize / 8];
			Buffer.BlockCopy(encryptedData, 0, iv, 0, iv.Length);
			aes.IV = iv;
			byte[] plain = aes.CreateDecryptor().TransformFinalBlock(encryptedData, iv.Length, encryptedData.Length - iv.Length);
			// A JSON "null" gives an empty save instead of null.
			return JsonConvert.DeserializeObject<SaveGameData>(Encoding.UTF8.GetString(plain)) ?? new SaveGameData();
		}
	}

	private static Aes CreateAes()
	{
		Aes aes = Aes.Create();
		using (SHA256 sha = SHA256.Create())
		{
			// The 32-byte hash makes an AES-256 key.
			aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(Passphrase));
		}
		return aes;
	}
}
