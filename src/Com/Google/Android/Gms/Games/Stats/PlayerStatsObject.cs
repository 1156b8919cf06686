/*
 * Wraps a Java PlayerStats object, given as an IntPtr, so C# can read its player statistics and
 * class constants. Each instance getter forwards to InvokeCall with the Java method name and a JNI
 * signature: "()F" means no arguments returning float, "()I" no arguments returning int. Static
 * properties look up Java static fields of CLASS_NAME anew on every access rather than caching
 * them.
 */
namespace Com.Google.Android.Gms.Games.Stats {
    public class PlayerStatsObject : global::Google.Developers.JavaObjWrapper, global::Com.Google.Android.Gms.Games.Stats.PlayerStats
    {
        /// <summary>
        /// Slash-separated Java class path, used only for the static field lookups; instance calls
        /// go through the wrapped object instead.
        /// </summary>
        private const string CLASS_NAME = "com/google/android/gms/games/stats/PlayerStats";
        
        public float getAverageSessionLength() {
            // The empty argument array matches the "()" part of the signature; passing arguments
            // here would not fit the declared method.
            return this.InvokeCall<float>("getAverageSessionLength", "()F", new object[] {});
        }
        
        public float getSpendProbability() {
            return this.InvokeCall<float>("getSpendProbability", "()F", new object[] {});
        }
        
        public static int PARCELABLE_WRITE_RETURN_VALUE {
            get {
                return global::Google.Developers.JavaObjWrapper.GetStaticIntField(CLASS_NAME, "PARCELABLE_WRITE_RETURN_VALUE");
            }
        }
        
        public int getNumberOfPurchases() {
            return this.InvokeCall<int>("getNumberOfPurchases", "()I", new object[] {});
        }
        
        public float getSpendPercentile() {
            return this.InvokeCall<float>("getSpendPercentile", "()F", new object[] {});
        }
        
        public float getHighSpenderProbability() {
            return this.InvokeCall<float>("getHighSpenderProbability", "()F", new object[] {});
        }
        
        public float getSessionPercentile() {
            return this.InvokeCall<float>("getSessionPercentile", "()F", new object[] {});
        }
        
        public static int CONTENTS_FILE_DESCRIPTOR {
            get {
                return global::Google.Developers.JavaObjWrapper.GetStaticIntField(CLASS_NAME, "CONTENTS_FILE_DESCRIPTOR");
            }
        }
        
        public static float UNSET_VALUE {
            get {
                // Read with GetStaticFloatField because this field is a float, unlike the two int
                // constants above.
                return global::Google.Developers.JavaObjWrapper.GetStaticFloatField(CLASS_NAME, "UNSET_VALUE");
            }
        }
        
        /// <summary>
        /// The pointer is handed to the base wrapper, which every InvokeCall in this class relies
        /// on.
        /// </summary>
        public PlayerStatsObject(global::System.IntPtr ptr) : 
                base(ptr)
        {
        }
        
        public int getNumberOfSessions() {
            return this.InvokeCall<int>("getNumberOfSessions", "()I", new object[] {});
        }
        
        public float getTotalSpendNext28Days() {
            return this.InvokeCall<float>("getTotalSpendNext28Days", "()F", new object[] {});
        }
        
        public float getChurnProbability() {
            return this.InvokeCall<float>("getChurnProbability", "()F", new object[] {});
        }
        
        public int getDaysSinceLastPlayed() {
            return this.InvokeCall<int>("getDaysSinceLastPlayed", "()I", new object[] {});
        }
    }
}
