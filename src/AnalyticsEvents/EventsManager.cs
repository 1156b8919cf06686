using System.Collections;
using System.Collections.Generic;
using UnityEngine;


namespace AnalyticsEvents
{
	/// <summary>
	/// Adds this asset type to the Create menu, with new assets named EventsManager by default.
	/// </summary>
	[CreateAssetMenu(fileName = "EventsManager")]
	public class EventsManager : ScriptableObject
	{
		/// <summary>
		/// Public fields are serialized into the asset and edited in the Inspector.
		/// </summary>
		public bool IsTestModeEnabled;
		public bool IsUnityAnalyticsEnabled;
		public bool IsFabricAnalyticsEnabled;
		public bool IsFabricServiceEnabled;

		public static void SendAnalyticsEvent(string eventName)
		{
		}

		public static void SendAnalyticsEvent(string eventName, IDictionary<string, object> eventData)
		{
		}

		private static void CheckUnityAnalyticsStatus(bool enabled)
		{
			if(!enabled)
			{
				Debug.LogWarning("Unity Analytics is disabled, go to Window > Services to activate it.");
			}
		}

	}
}
