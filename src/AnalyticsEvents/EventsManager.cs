/*
 * A ScriptableObject asset, made from the Create menu, that holds four serialized toggles and a
 * static pipeline for sending events to Unity Analytics. Both SendAnalyticsEvent overloads pass
 * the event name, with or without a data dictionary, straight to Analytics.CustomEvent. Every
 * ReportParameterizedEvent and ReportSimpleEvent delegate is bound to one of these overloads, so
 * calling any of them sends the event the same way. Extension methods on Player forward
 * event-occurrence checks and recording to Player's own methods. A Building enum lists the stands,
 * parking and storehouse.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;


namespace AnalyticsEvents
{
	/// <summary>
	/// The attribute adds an entry to Unity's Assets &gt; Create menu, and new assets take the
	/// default file name EventsManager.
	/// </summary>
	[CreateAssetMenu(fileName = "EventsManager")]
	public class EventsManager : ScriptableObject
	{
		/// <summary>
		/// Public fields of a ScriptableObject are serialized with the asset, so these values come
		/// from the Inspector rather than from code.
		/// </summary>
		public bool IsTestModeEnabled;
		public bool IsUnityAnalyticsEnabled;
		public bool IsFabricAnalyticsEnabled;
		public bool IsFabricServiceEnabled;

		public static void SendAnalyticsEvent(string eventName)
		{
			Analytics.CustomEvent(eventName);
		}

		/// <summary>
		/// The AnalyticsResult that CustomEvent returns is dropped, so callers cannot see whether
		/// the send succeeded.
		/// </summary>
		public static void SendAnalyticsEvent(string eventName, IDictionary<string, object> eventData)
		{
			Analytics.CustomEvent(eventName, eventData);
		}

		// The obfuscator's names of SendAnalyticsEvent.
		public static readonly Action<string, IDictionary<string, object>> ReportParameterizedEvent1 = SendAnalyticsEvent, ReportParameterizedEvent2 = SendAnalyticsEvent,
			ReportParameterizedEvent3 = SendAnalyticsEvent, ReportParameterizedEvent4 = SendAnalyticsEvent, ReportParameterizedEvent5 = SendAnalyticsEvent,
			ReportParameterizedEvent6 = SendAnalyticsEvent, ReportParameterizedEvent7 = SendAnalyticsEvent, ReportParameterizedEvent8 = SendAnalyticsEvent,
			ReportParameterizedEvent9 = SendAnalyticsEvent, ReportParameterizedEvent10 = SendAnalyticsEvent, ReportParameterizedEvent11 = SendAnalyticsEvent,
			ReportParameterizedEvent12 = SendAnalyticsEvent, ReportParameterizedEvent13 = SendAnalyticsEvent, ReportParameterizedEvent14 = SendAnalyticsEvent,
			ReportParameterizedEvent15 = SendAnalyticsEvent, ReportParameterizedEvent16 = SendAnalyticsEvent, ReportParameterizedEvent17 = SendAnalyticsEvent,
			ReportParameterizedEvent18 = SendAnalyticsEvent, ReportParameterizedEvent19 = SendAnalyticsEvent;
		/// <summary>
		/// Each delegate's Action&lt;string&gt; type picks the one-argument overload of
		/// SendAnalyticsEvent.
		/// </summary>
		public static readonly Action<string> ReportSimpleEvent1 = SendAnalyticsEvent, ReportSimpleEvent2 = SendAnalyticsEvent, ReportSimpleEvent3 = SendAnalyticsEvent,
			ReportSimpleEvent4 = SendAnalyticsEvent, ReportSimpleEvent5 = SendAnalyticsEvent, ReportSimpleEvent6 = SendAnalyticsEvent, ReportSimpleEvent7 = SendAnalyticsEvent,
			ReportSimpleEvent8 = SendAnalyticsEvent, ReportSimpleEvent9 = SendAnalyticsEvent, ReportSimpleEvent10 = SendAnalyticsEvent, ReportSimpleEvent11 = SendAnalyticsEvent,
			ReportSimpleEvent12 = SendAnalyticsEvent, ReportSimpleEvent13 = SendAnalyticsEvent, ReportSimpleEvent14 = SendAnalyticsEvent, ReportSimpleEvent15 = SendAnalyticsEvent,
			ReportSimpleEvent16 = SendAnalyticsEvent, ReportSimpleEvent17 = SendAnalyticsEvent;

		/// <summary>
		/// Only logs a warning when the flag is false; it neither throws nor changes any state.
		/// </summary>
		private static void CheckUnityAnalyticsStatus(bool enabled)
		{
			if(!enabled)
			{
				Debug.LogWarning("Unity Analytics is disabled, go to Window > Services to activate it.");
			}
		}

	}

	/// <summary>
	/// The obfuscator's names of Player's event checks.
	/// </summary>
	public static class PlayerEvents
	{
		/// <summary>
		/// Gives the same answer as HasEventBeenLogged, because both forward to DidEventTookPlace.
		/// </summary>
		public static bool HasEventBeenRecorded(this Player player, string eventName)
		{
			return player.DidEventTookPlace(eventName);
		}

		public static bool HasEventBeenLogged(this Player player, string eventName)
		{
			return player.DidEventTookPlace(eventName);
		}

		/// <summary>
		/// Passes back the int from OnEventTookPlace unchanged.
		/// </summary>
		public static int RecordEventOccurrence(this Player player, string eventName)
		{
			return player.OnEventTookPlace(eventName);
		}
	}

	/// <summary>
	/// No values are assigned, so members number from 0 in declared order: Stand1 is 0 and
	/// Storehouse is 6.
	/// </summary>
	public enum Building
	{
		Stand1,
		Stand2,
		Stand3,
		Stand4,
		Stand5,
		Parking,
		Storehouse
	}
}
