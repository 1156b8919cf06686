/*
 * Holds one ad zone's settings and converts them to and from a key-value form. The Hashtable
 * constructor reads the same Constants keys that toJsonString writes, so the fields written out
 * can be read back into a Zone.
 */
using System;
using System.Collections;

namespace AdColony {
    public class Zone {
        public string Identifier;
        public AdZoneType Type;
        public bool Enabled;
        public bool Rewarded;
        public int ViewsPerReward;
        public int ViewsUntilReward;
        public int RewardAmount;
        public string RewardName;
        /// <summary>
        /// Every value is written as text: the enum as its integer, and booleans as "1" or "0", so
        /// a true Rewarded becomes "1". A null Identifier or RewardName is passed on as null.
        /// </summary>
        public string toJsonString() {
            return AdColonyJson.Encode(new Hashtable() {
            { Constants.ZoneIdentifierKey, Identifier },
            { Constants.ZoneTypeKey, Convert.ToInt32(Type).ToString() },
            { Constants.ZoneEnabledKey, Enabled ? "1" : "0" },
            { Constants.ZoneRewardedKey, Rewarded ? "1" : "0" },
            { Constants.ZoneViewsPerRewardKey, ViewsPerReward.ToString() },
            { Constants.ZoneViewsUntilRewardKey, ViewsUntilReward.ToString() },
            { Constants.ZoneRewardAmountKey, RewardAmount.ToString() },
            { Constants.ZoneRewardNameKey, RewardName }
        });
        }
        public Zone() {
        }
        /// <summary>
        /// A null table or a missing key leaves that field at its default, such as null, false, 0
        /// or the enum's zero value.
        /// </summary>
        public Zone(Hashtable hashtable) {
            if(hashtable != null) {
                if(hashtable.ContainsKey(Constants.ZoneIdentifierKey)) { 
                    Identifier = hashtable[Constants.ZoneIdentifierKey] as string;
                }
                if(hashtable.ContainsKey(Constants.ZoneTypeKey)) { 
                    // Convert.ToInt32 accepts numeric strings such as "2" as well as boxed
                    // numbers, but throws FormatException on non-numeric text.
                    Type = (AdZoneType)Convert.ToInt32(hashtable[Constants.ZoneTypeKey]);
                }
                if(hashtable.ContainsKey(Constants.ZoneEnabledKey)) { 
                    // Any nonzero integer counts as true, so "0" gives false and "1" or "2" gives
                    // true.
                    Enabled = Convert.ToBoolean(Convert.ToInt32(hashtable[Constants.ZoneEnabledKey]));
                }
                if(hashtable.ContainsKey(Constants.ZoneRewardedKey)) { 
                    Rewarded = Convert.ToBoolean(Convert.ToInt32(hashtable[Constants.ZoneRewardedKey]));
                }
                if(hashtable.ContainsKey(Constants.ZoneViewsPerRewardKey)) { 
                    ViewsPerReward = Convert.ToInt32(hashtable[Constants.ZoneViewsPerRewardKey]);
                }
                if(hashtable.ContainsKey(Constants.ZoneViewsUntilRewardKey)) { 
                    ViewsUntilReward = Convert.ToInt32(hashtable[Constants.ZoneViewsUntilRewardKey]);
                }
                if(hashtable.ContainsKey(Constants.ZoneRewardAmountKey)) { 
                    RewardAmount = Convert.ToInt32(hashtable[Constants.ZoneRewardAmountKey]);
                }
                if(hashtable.ContainsKey(Constants.ZoneRewardNameKey)) { 
                    // A value that is not a string becomes null instead of throwing.
                    RewardName = hashtable[Constants.ZoneRewardNameKey] as string;
                }
            }
        }
    }
}
