/*
 * Copies an ad's zone, expiry flag and id from a hashtable; when finalized with a non-empty id, it
 * queues destruction of the matching native ad.
 */
using System.Collections;
 using System;
namespace AdColony {
public class InterstitialAd {
	public string ZoneId;
	public bool Expired;
	public string Id;

	private void DestroyNativeAd() {
		Ads.DestroyAd(Id);
	}

	public InterstitialAd (Hashtable adInfo) {
		UpdateValues (adInfo);
	}

		public void UpdateValues (Hashtable adInfo) {
			// Only keys present in the table overwrite fields, so a partial update keeps earlier
			// values.
			if(adInfo!=null) {
				if(adInfo.ContainsKey("zone_id")) {ZoneId = adInfo["zone_id"] as string;}
				if(adInfo.ContainsKey("expired")) {Expired = Convert.ToBoolean(adInfo["expired"]);}
				if(adInfo.ContainsKey("id")) {Id = adInfo["id"] as string;}
			}
		}

	~InterstitialAd() {
		if (IsValid()) {
			// Queued rather than called directly, so destruction runs when the shared object
			// drains its queue, not on the finalizer thread.
			Ads.SharedGameObject.EnqueueAction(new System.Action(DestroyNativeAd));
		}
	}

	private bool IsValid() {
		return !string.IsNullOrEmpty(Id);
	}
    }
}
