// Stand-in for Google Mobile Ads (GoogleMobileAds.Api: InterstitialAd, AdRequest): an interstitial loads at once
// (OnAdLoaded is raised in LoadAd) and Show plays it to the end.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public DateTime? Birthday { get; private set; }
		public bool? TagForChildDirectedTreatment { get; private set; }

		public class Builder
		{
			private readonly AdRequest request = new AdRequest();

			public Builder SetBirthday(DateTime birthday) { request.Birthday = birthday; return this; }
			public Builder TagForChildDirectedTreatment(bool tag) { request.TagForChildDirectedTreatment = tag; return this; }
			public AdRequest Build() { return request; }
		}
	}

	public class InterstitialAd
	{
		public static readonly List<string> shown = new List<string>();

		private readonly string adUnitId;
		private bool loaded;

		public event EventHandler<EventArgs> OnAdLoaded;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request) { loaded = true; OnAdLoaded?.Invoke(this, EventArgs.Empty); }
		public bool IsLoaded() { return loaded; }
		public void Show() { if (loaded) { loaded = false; shown.Add(adUnitId); } }
	}
}
