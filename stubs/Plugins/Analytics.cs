// Stand-in for Unity Analytics (UnityEngine.Analytics): CustomEvent keeps each event sent, in order, where
// the host and the tests can read them.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult { Ok, NotInitialized, AnalyticsDisabled, TooManyItems, SizeLimitReached, TooManyRequests, InvalidData, UnsupportedPlatform }

	public static class Analytics
	{
		/// <summary>The events sent so far: name and parameters (empty when sent without).</summary>
		public static readonly List<KeyValuePair<string, IDictionary<string, object>>> sent = new List<KeyValuePair<string, IDictionary<string, object>>>();

		public static AnalyticsResult CustomEvent(string customEventName)
		{
			return CustomEvent(customEventName, new Dictionary<string, object>());
		}

		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			if (string.IsNullOrEmpty(customEventName)) return AnalyticsResult.InvalidData;
			sent.Add(new KeyValuePair<string, IDictionary<string, object>>(customEventName, new Dictionary<string, object>(eventData ?? new Dictionary<string, object>())));
			return AnalyticsResult.Ok;
		}
	}
}
