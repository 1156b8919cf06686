// Stand-in for Unity Ads (UnityEngine.Advertisements): an ad is always ready and is watched to the end, so
// every Show reports ShowResult.Finished to its callback.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		/// <summary>The stand-in ad plays to its end within Show, so no ad is ever still showing after it.</summary>
		public static bool isShowing { get { return false; } }

		public static void Initialize(string gameId) { }

		public static bool IsReady() { return true; }

		public static void Show(string placementId, ShowOptions showOptions)
		{
			showOptions?.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
