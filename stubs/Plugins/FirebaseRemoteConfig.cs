// Stand-in for Firebase Remote Config (namespace Firebase.RemoteConfig): no console to fetch from, so a fetch
// succeeds with nothing new and every value is the default the game set.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

namespace Firebase.RemoteConfig
{
	public enum LastFetchStatus { Success, Failure, Pending }

	public class ConfigInfo
	{
		public LastFetchStatus LastFetchStatus { get; internal set; } = LastFetchStatus.Pending;
	}

	public struct ConfigValue
	{
		readonly object value;
		internal ConfigValue(object value) { this.value = value; }
		public string StringValue { get { return value == null ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture); } }
		public long LongValue { get { return value == null ? 0L : Convert.ToInt64(value, CultureInfo.InvariantCulture); } }
	}

	public static class FirebaseRemoteConfig
	{
		static readonly Dictionary<string, object> defaults = new Dictionary<string, object>();

		public static ConfigInfo Info { get; } = new ConfigInfo();

		public static void SetDefaults(IDictionary<string, object> values)
		{
			lock (defaults)
				foreach (KeyValuePair<string, object> v in values) defaults[v.Key] = v.Value;
		}

		public static ConfigValue GetValue(string key)
		{
			lock (defaults)
				return new ConfigValue(defaults.TryGetValue(key, out object value) ? value : null);
		}

		/// <summary>
		/// Fetches nothing, ignores cacheExpiration and always reports success, whereas Firebase
		/// contacts its server and can fail.
		/// </summary>
		public static Task FetchAsync(TimeSpan cacheExpiration)
		{
			Info.LastFetchStatus = LastFetchStatus.Success;
			return Task.CompletedTask;
		}

		public static bool ActivateFetched() { return false; }
	}
}
