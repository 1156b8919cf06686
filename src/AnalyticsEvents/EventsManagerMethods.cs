/*
 * Turns game occurrences into analytics reports. Each static method picks an event name and, where
 * it has one, a Dictionary of parameters, then hands them to EventsManager's SendAnalyticsEvent or
 * one of its numbered Report methods. Three shapes recur. Some send on every call. Some are gated,
 * sending only while a Player.Instance check returns false for the same name. Some are counted,
 * asking Player.Instance for a count first and attaching it as a parameter. A few drop certain
 * SourceOfCrystalEarnings values before sending, and several run a private gated send ahead of
 * their own report.
 */
using Assets.Scripts.Production_line.OfflineIncome;
using System.Collections.Generic;

namespace AnalyticsEvents
{
    /// <summary>
    /// Holds only static report methods plus a few public instance flags; callers use the methods
    /// through the type name, so no instance is needed to send anything.
    /// </summary>
    public class EventsManagerMethods
    {
        public bool IsTestModeEnabled;
        public bool IsUnityAnalyticsEnabled;
        public bool IsFabricAnalyticsEnabled;
        public bool IsFabricServiceEnabled;
        /// <summary>
        /// Shared parameter key for the counted On... methods, which store the value from
        /// Player.Instance.OnEventTookPlace under it. SendCountedEvent7 also uses it as an event
        /// name, so changing it changes both the key and that event's name.
        /// </summary>
        private const string EventCountParameter = "How many times event took place";
        /// <summary>
        /// Reaches EventsManager on every call with no Player check. The bool is boxed into the
        /// dictionary, so a task that was not completed still reports, with false under the same
        /// key.
        /// </summary>
        public static void OnTaskEnded(bool wasCompleted)
        {
            EventsManager.SendAnalyticsEvent("Task ended", new Dictionary<string, object>
                {
                    { "Task was completed", wasCompleted }
                });
        }
        /// <summary>
        /// Counted pattern: OnEventTookPlace must run before the dictionary is built because its
        /// return value is the only parameter; if it returns 4 for this name, the report carries 4.
        /// </summary>
        public static void SendCountedEvent1()
        {
            string eventName = "Unable to save/load game to GooglePlayGames: {0}";
            int count = Player.Instance.OnEventTookPlace(eventName);
            EventsManager.ReportParameterizedEvent1(eventName, new Dictionary<string, object> {{
                "en", count }});
        }
        /// <summary>
        /// Sends two reports per call. The private parameterless overload runs first and sends only
        /// while DidEventTookPlace returns false for "Raw material was sold". Then this event,
        /// under that same name, is sent with the amount regardless of the first outcome.
        /// </summary>
        public static void OnRawMaterialWasSold(int amount)
        {
            OnRawMaterialWasSold();
            EventsManager.SendAnalyticsEvent("Raw material was sold", new Dictionary<string, object>
            {
                    { "Amount of materials sold", amount }
            });
        }
        /// <summary>
        /// Same counted shape as SendCountedEvent1, routed through ReportParameterizedEvent1 with
        /// the count as the sole value.
        /// </summary>
        public static void SendCountedEvent2(int amount)
        {
            string eventName = "Company button";
            int count = Player.Instance.OnEventTookPlace(eventName);
            EventsManager.ReportParameterizedEvent1(eventName, new Dictionary<string, object> {{
                "/companies/", count }});
        }
        /// <summary>
        /// No Player lookup; the amount is forwarded as given, so zero or negative values reach the
        /// report unchanged.
        /// </summary>
        public static void SendAmountEvent1(int amount)
        {
            EventsManager.ReportParameterizedEvent2("Error", new Dictionary<string, object> {{
                "'hashCipher' and 'mainCipher' must be the same algorithm", amount }});
        }
        /// <summary>
        /// The Building value and the level go in as two separate entries, boxed to object. Keys
        /// must stay distinct, since a collection initializer calls Add, which throws
        /// ArgumentException on a duplicate key.
        /// </summary>
        public static void SendBuildingEvent1(Building building, int level)
        {
            EventsManager.ReportParameterizedEvent3("Evans", new Dictionary<string, object> {
                {"Crashlytics", building },
                {"Transport failed to connect in the given time!", level }});
        }
        /// <summary>
        /// Filters before sending: Achievements returns with no report. Any other source is sent
        /// with its long amount; for example, a source other than Achievements with 200 reports
        /// that source and 200. OnCrystalsWereAdded and SendCrystalEvent2 skip Bought instead.
        /// </summary>
        public static void SendCrystalEvent1(SourceOfCrystalEarnings source, long amount)
        {
            if (source == SourceOfCrystalEarnings.Achievements)
            {
                return;
            }
            EventsManager.ReportParameterizedEvent4("048BD2AEB9CB7E57CB2C4B482FFC81B7AFB9DE27E1E3BD23C23A4453BD9ACE3262547EF835C3DAC4FD97F8461A14611DC9C27745132DED8E545C1D54C72F046997", new Dictionary<string, object> {
                { "hi", source },
                { "TLS 1.2", amount }});
        }
        /// <summary>
        /// No parameters and no gating: each call produces one ReportSimpleEvent1 report.
        /// </summary>
        public static void SendFixedEvent1()
        {
            EventsManager.ReportSimpleEvent1("AndroidNativeAudio: stop(");
        }
        /// <summary>
        /// The CarType value is stored boxed as an enum; how it is turned into text is left to
        /// EventsManager.
        /// </summary>
        public static void SendCarEvent1(CarType carType)
        {
            EventsManager.ReportParameterizedEvent2("0.9.2342.19200300.100.1.1", new Dictionary<string, object> {{
                "VerisignCzagExtension: ", carType }});
        }
        /// <summary>
        /// A null upgradeName is accepted, because Dictionary allows null values and only keys may
        /// not be null; what EventsManager does with it is outside this method.
        /// </summary>
        public static void OnCompanyUpgradeWasBought(string upgradeName, int level)
        {
            EventsManager.SendAnalyticsEvent("Company upgrade was bought", new Dictionary<string, object>
            {
                    { "Upgrade name", upgradeName },
                    { "Level", level }
                });
        }
        /// <summary>
        /// Name and level travel as two entries of one dictionary, so they arrive in a single
        /// report, not two.
        /// </summary>
        public static void SendNamedEvent1(string name, int level)
        {
            EventsManager.ReportParameterizedEvent3("(", new Dictionary<string, object> {
                {"0108B39E77C4B108BED981ED0E890E117C511CF072", name },
                {"Can't use compressed functions. You need include the SharpZipLib and uncomment the define at the top of SimpleJSON", level }});
        }
        /// <summary>
        /// Like OnRawMaterialWasSold(int), this attempts the gated raw-material event first, then
        /// sends its own report whether or not the gated one went out.
        /// </summary>
        public static void SendAmountEvent2(int amount)
        {
            OnRawMaterialWasSold();
            EventsManager.ReportParameterizedEvent4("SignUpEvent", new Dictionary<string, object> {{
                "Stanowisko - silnik", amount }});
        }
        /// <summary>
        /// Single-entry report carrying the CarType, sent through ReportParameterizedEvent5 on
        /// every call.
        /// </summary>
        public static void SendCarEvent2(CarType carType)
        {
            EventsManager.ReportParameterizedEvent5("Upgrade button", new Dictionary<string, object> {{
                "SecT163Field", carType }});
        }
        /// <summary>
        /// Gated on HasEventBeenRecorded rather than DidEventTookPlace; ReportSimpleEvent2 is
        /// called only when that check returns false.
        /// </summary>
        public static void SendOneTimeEvent1()
        {
            string eventName = "Konserwator";
            if (!Player.Instance.HasEventBeenRecorded(eventName))
            {
                EventsManager.ReportSimpleEvent2(eventName);
            }
        }
        /// <summary>
        /// Counted shape reported through ReportParameterizedEvent6; the count fetched here is the
        /// only value sent.
        /// </summary>
        public static void SendCountedEvent3(int amount)
        {
            string eventName = "Więcej fanów z zadań";
            int count = Player.Instance.OnEventTookPlace(eventName);
            EventsManager.ReportParameterizedEvent6(eventName, new Dictionary<string, object> {{
                " <color=\"white\">!</color>", count }});
        }
        /// <summary>
        /// The bool is mapped to text, not sent raw: true gives "button in top bar" and false gives
        /// "button in bonuses panel". OnBuyingCrystalsPanelWasShown uses the same key and the same
        /// two strings.
        /// </summary>
        public static void OnCrystalsWereBought(int amount, bool openedFromTopBar)
        {
            EventsManager.SendAnalyticsEvent("Crystals were bought", new Dictionary<string, object>
            {
                    { "Amount", amount },
                    { "Panel was opened by", openedFromTopBar ? "button in top bar" : "button in bonuses panel" }
                });
        }
        /// <summary>
        /// Single-entry CarType report through ReportParameterizedEvent2, sent on every call.
        /// </summary>
        public static void SendCarEvent3(CarType carType)
        {
            EventsManager.ReportParameterizedEvent2("CallObjectMethod exception: ", new Dictionary<string, object> {{
                "Gray", carType }});
        }
        public static void SendCarEvent4(CarType carType)
        {
            EventsManager.ReportParameterizedEvent5("Sprites/achievements", new Dictionary<string, object> {{
                "SHA1", carType }});
        }
        /// <summary>
        /// Building and level go into one report through ReportParameterizedEvent5; both entries
        /// are required by the signature and neither is checked.
        /// </summary>
        public static void SendBuildingEvent2(Building building, int level)
        {
            EventsManager.ReportParameterizedEvent5("No Exception", new Dictionary<string, object> {
                {"Err [{0}]: {1}", building },
                {"initials", level }});
        }
        /// <summary>
        /// CarType report through ReportParameterizedEvent7, with no gating.
        /// </summary>
        public static void SendCarEvent5(CarType carType)
        {
            EventsManager.ReportParameterizedEvent7("Reveal", new Dictionary<string, object> {{
                "Arabic/Libya", carType }});
        }
        /// <summary>
        /// The amount is sent as is, while the flag is replaced by one of two fixed strings, so the
        /// report never carries the raw bool.
        /// </summary>
        public static void SendAmountFlagEvent1(int amount, bool flag)
        {
            EventsManager.ReportParameterizedEvent8("CMac mode only permits key to be set.", new Dictionary<string, object> {
                {"Accuracy", amount },
                {"Progress/Right end", flag ? "content-type" : "Arrow" }});
        }
        /// <summary>
        /// Sends two reports under one event name. The count is fetched once and goes only into the
        /// first report; the amount goes only into the second, which uses a different Report
        /// method.
        /// </summary>
        public static void SendCountedEvent4(int amount)
        {
            string eventName = "SHA256WITHECDSA";
            int count = Player.Instance.OnEventTookPlace(eventName);
            EventsManager.ReportParameterizedEvent2(eventName, new Dictionary<string, object> {{
                ", ", count }});
            EventsManager.ReportParameterizedEvent4(eventName, new Dictionary<string, object> {{
                "FFFFFFFDFFFFFFFFFFFFFFFFFFFFFFFF", amount }});
        }
        /// <summary>
        /// Gated with DidEventTookPlace and sent with no parameters; the same shape is used by the
        /// other worker-skip and worker-replace methods below.
        /// </summary>
        public static void OnTrainingTimeOfWorkerWasSkippedByPayingCrystals()
        {
            string eventName = "Training time of worker was skipped by paying crystals";
            if (!Player.Instance.DidEventTookPlace(eventName))
            {
                EventsManager.SendAnalyticsEvent(eventName);
            }
        }
        /// <summary>
        /// Reaches SendAnalyticsEvent on every call, with no count and no gating.
        /// </summary>
        public static void OnListOfCompaniesWasRefreshed()
        {
            EventsManager.SendAnalyticsEvent("List of companies was refreshed");
        }
        public static void SendFixedEvent2()
        {
            EventsManager.ReportSimpleEvent3(")");
        }
        /// <summary>
        /// Single-entry CarType report through ReportParameterizedEvent1, not gated.
        /// </summary>
        public static void SendCarEvent6(CarType carType)
        {
            EventsManager.ReportParameterizedEvent1("com/google/android/gms/games/stats/PlayerStats", new Dictionary<string, object> {{
                "()Z", carType }});
        }
        /// <summary>
        /// Takes its count from RecordEventOccurrence instead of OnEventTookPlace. It then sends
        /// two reports under the same name, the count through ReportParameterizedEvent9 and the
        /// amount through ReportParameterizedEvent3.
        /// </summary>
        public static void SendCountedEvent5(int amount)
        {
            string eventName = "Ex [{0}]: {1} - Message: {2}  StackTrace: {3}";
            int count = Player.Instance.RecordEventOccurrence(eventName);
            EventsManager.ReportParameterizedEvent9(eventName, new Dictionary<string, object> {{
                ".27", count }});
            EventsManager.ReportParameterizedEvent3(eventName, new Dictionary<string, object> {{
                "czasWyswietleniaNastepnychZadan", amount }});
        }
        /// <summary>
        /// Uses the "Type" key that OnCarWasConstructed also uses, so the two events carry the car
        /// type under one parameter name.
        /// </summary>
        public static void OnCarWasDeveloped(CarType carType)
        {
            EventsManager.SendAnalyticsEvent("Car was developed", new Dictionary<string, object>
            {
                    { "Type", carType }
                });
        }
        public static void OnWaitingTimeWasSkippedInTasksPanel()
        {
            EventsManager.SendAnalyticsEvent("Waiting time was skipped in Tasks panel");
        }
        /// <summary>
        /// The panel-shown event is gated by DidEventTookPlace, while OnPowerUpWasClicked counts
        /// every click.
        /// </summary>
        public static void OnPowerUpPanelWasShown()
        {
            string eventName = "PowerUp panel was shown";
            if (!Player.Instance.DidEventTookPlace(eventName))
            {
                EventsManager.SendAnalyticsEvent(eventName);
            }
        }
        /// <summary>
        /// Two reports under one name: the RecordEventOccurrence count through
        /// ReportParameterizedEvent10, then the amount through ReportParameterizedEvent11.
        /// </summary>
        public static void SendCountedEvent6(int amount)
        {
            string eventName = "Bonus do zarobków na 8h";
            int count = Player.Instance.RecordEventOccurrence(eventName);
            EventsManager.ReportParameterizedEvent10(eventName, new Dictionary<string, object> {{
                "output buffer too short", count }});
            EventsManager.ReportParameterizedEvent11(eventName, new Dictionary<string, object> {{
                "zh-TW", amount }});
        }
        public static void SendFixedEvent3()
        {
            EventsManager.ReportSimpleEvent4("Kite");
        }
        /// <summary>
        /// Counted shape with the shared key; the EventsManagerMethods qualifier resolves to the
        /// same constant as the unqualified uses elsewhere.
        /// </summary>
        public static void OnUpgradeOfCarWasBought(int level)
        {
            string eventName = "Upgrade of car was bought";
            int count = Player.Instance.OnEventTookPlace(eventName);
            EventsManager.SendAnalyticsEvent(eventName, new Dictionary<string, object>
            {
                    { EventsManagerMethods.EventCountParameter, count }
                });
        }
        /// <summary>
        /// Gated with DidEventTookPlace and reported through ReportSimpleEvent5 instead of
        /// SendAnalyticsEvent.
        /// </summary>
        public static void SendOneTimeEvent2()
        {
            string eventName = "base64 data appears to be truncated";
            if (!Player.Instance.DidEventTookPlace(eventName))
            {
                EventsManager.ReportSimpleEvent5(eventName);
            }
        }
        /// <summary>
        /// Counted on every click: OnEventTookPlace runs each time and its result goes under the
        /// shared count key.
        /// </summary>
        public static void OnZoomButtonWasClicked()
        {
            string eventName = "Zoom button was clicked";
            int count = Player.Instance.OnEventTookPlace(eventName);
            EventsManager.SendAnalyticsEvent(eventName, new Dictionary<string, object>
            {
                    { EventCountParameter, count }
                });
        }
        /// <summary>
        /// Gated with HasEventBeenLogged, a third check alongside DidEventTookPlace and
        /// HasEventBeenRecorded; the send happens only when it returns false.
        /// </summary>
        public static void SendOneTimeEvent3()
        {
            string eventName = "DSAWITHSHA-384";
            if (!Player.Instance.HasEventBeenLogged(eventName))
            {
                EventsManager.ReportSimpleEvent1(eventName);
            }
        }
        public static void SendFixedEvent4()
        {
            EventsManager.ReportSimpleEvent6("E-A");
        }
        /// <summary>
        /// Advertisement variant of the paid training skip above; the two use different event
        /// names, so each is gated on its own.
        /// </summary>
        public static void OnTrainingTimeOfWorkerWasSkippedByWatchingAdvertisement()
        {
            string eventName = "Training time of worker was skipped by watching advertisement";
            if (!Player.Instance.DidEventTookPlace(eventName))
            {
                EventsManager.SendAnalyticsEvent(eventName);
            }
        }
        public static void SendOneTimeEvent4()
        {
            string eventName = "Showing UI Internal callback: ";
            if (!Player.Instance.HasEventBeenLogged(eventName))
            {
                EventsManager.ReportSimpleEvent1(eventName);
            }
        }
        /// <summary>
        /// The event name here is the shared count-key constant itself, passed both to
        /// RecordEventOccurrence and to ReportParameterizedEvent12.
        /// </summary>
        public static void SendCountedEvent7()
        {
            string eventName = EventCountParameter;
            int count = Player.Instance.RecordEventOccurrence(eventName);
            EventsManager.ReportParameterizedEvent12(eventName, new Dictionary<string, object> {{
                "Crashlytics", count }});
        }
        /// <summary>
        /// Gated on DidEventTookPlace; its advertisement counterpart,
        /// OnWorkersWereReplacedByWatchingAdvertisement, is gated on its own name.
        /// </summary>
        public static void OnWorkersWereReplacedByPayingCrystals()
        {
            string eventName = "Workers were replaced by paying crystals";
            if (!Player.Instance.DidEventTookPlace(eventName))
            {
                EventsManager.SendAnalyticsEvent(eventName);
            }
        }
        public static void SendOneTimeEvent5()
        {
            string eventName = "RIPEMD160";
            if (!Player.Instance.HasEventBeenRecorded(eventName))
            {
                EventsManager.ReportSimpleEvent3(eventName);
            }
        }
        /// <summary>
        /// Passes "seq" to OnEventTookPlace; SendOneTimeEvent26 passes the same string to
        /// HasEventBeenRecorded.
        /// </summary>
        public static void SendCountedEvent8(int amount)
        {
            string eventName = "seq";
            int count = Player.Instance.OnEventTookPlace(eventName);
            EventsManager.ReportParameterizedEvent13(eventName, new Dictionary<string, object> {{
                "SHA384/ECDSA", count }});
        }
        /// <summary>
        /// The flag picks one of two fixed strings as the only parameter value.
        /// </summary>
        public static void SendFlagEvent1(bool flag)
        {
            EventsManager.ReportParameterizedEvent2("Terms and Conditions", new Dictionary<string, object> {{
                "extensionData", flag ? "ISO9797ALG3WITHISO7816-4PADDING" : "SHA-384withECDSA" }});
        }
        /// <summary>
        /// Bought is the one source dropped here. For example, Achievements with 50 is sent as
        /// source Achievements and amount 50, while Bought with 50 returns before any report.
        /// </summary>
        public static void OnCrystalsWereAdded(SourceOfCrystalEarnings source, long amount)
        {
            if (source == SourceOfCrystalEarnings.Bought)
            {
                return;
            }
            EventsManager.SendAnalyticsEvent("Crystals were added", new Dictionary<string, object>
            {
                    { "Source of crystal earnings", source },
                    { "Amount of crystals", amount }
                });
        }
        /// <summary>
        /// Counted shape; the advertisement and paid-crystal variants of build-time shortening use
        /// separate names, so each gets its own count.
        /// </summary>
        public static void OnBuildOrUpgradeTimeWasShortenedByWatchingAdvertisement()
        {
            string eventName = "Build or upgrade time was shortened by watching advertisement";
            int count = Player.Instance.OnEventTookPlace(eventName);
            EventsManager.SendAnalyticsEvent(eventName, new Dictionary<string, object>
            {
                    { EventCountParameter, count }
                });
        }
        /// <summary>
        /// Like SendFlagEvent1, the flag is mapped to one of two strings before sending.
        /// </summary>
        public static void SendFlagEvent2(bool flag)
        {
            EventsManager.ReportParameterizedEvent14("Prestige/Offer", new Dictionary<string, object> {{
                "ChaCha", flag ? "Unknown status: " : "getDaysSinceLastPlayed" }});
        }
        /// <summary>
        /// Private gated send behind OnRawMaterialWasSold(int) and SendAmountEvent2, 5 and 7. Being
        /// private, it is reached only through them, and it shares its event name with the public
        /// overload's report.
        /// </summary>
        private static void OnRawMaterialWasSold()
        {
            string eventName = "Raw material was sold";
            if (!Player.Instance.DidEventTookPlace(eventName))
            {
                EventsManager.SendAnalyticsEvent(eventName);
            }
        }
        /// <summary>
        /// Two reports under one name: the count through ReportParameterizedEvent15 and the amount
        /// through ReportParameterizedEvent2.
        /// </summary>
        public static void SendCountedEvent9(int amount)
        {
            string eventName = "MD5";
            int count = Player.Instance.RecordEventOccurrence(eventName);
            EventsManager.ReportParameterizedEvent15(eventName, new Dictionary<string, object> {{
                "company", count }});
            EventsManager.ReportParameterizedEvent2(eventName, new Dictionary<string, object> {{
                "ChaCha", amount }});
        }
        /// <summary>
        /// Unlike the other flag methods, this passes the bool itself as the value instead of
        /// mapping it to a string.
        /// </summary>
        public static void SendFlagEvent3(bool flag)
        {
            EventsManager.ReportParameterizedEvent16("SHA224WITHRSAENCRYPTION", new Dictionary<string, object> {{
                "EOF found inside tag value.", flag }});
        }
        public static void SendFixedEvent5()
        {
            EventsManager.ReportSimpleEvent6("1.2.643.2.2.36.0");
        }
        /// <summary>
        /// Sends two separate reports under the same name, one with the count and one with the
        /// level. A consumer therefore sees two events per call, and the two values are never in
        /// one dictionary.
        /// </summary>
        public static void OnTrainingOfWorkerStarted(int level)
        {
            string eventName = "Training of worker started";
            int count = Player.Instance.OnEventTookPlace(eventName);
            EventsManager.SendAnalyticsEvent(eventName, new Dictionary<string, object>
            {
                    { EventsManagerMethods.EventCountParameter, count }
                });
            EventsManager.SendAnalyticsEvent(eventName, new Dictionary<string, object>
            {
                    { "Level", level }
                });
        }
        /// <summary>
        /// Two reports: the RecordEventOccurrence count through ReportParameterizedEvent13, then
        /// the amount through ReportParameterizedEvent8.
        /// </summary>
        public static void SendCountedEvent10(int amount)
        {
            string eventName = "Password container";
            int count = Player.Instance.RecordEventOccurrence(eventName);
            EventsManager.ReportParameterizedEvent13(eventName, new Dictionary<string, object> {{
                "action", count }});
            EventsManager.ReportParameterizedEvent8(eventName, new Dictionary<string, object> {{
                "    ", amount }});
        }
        public static void SendFlagEvent4(bool flag)
        {
            EventsManager.ReportParameterizedEvent8("{0}: {1}", new Dictionary<string, object> {{
                "Content-Disposition: form-data; name=\"", flag ? "secp160k1" : "nl-NL" }});
        }
        /// <summary>
        /// Same filter as OnCrystalsWereAdded: Bought returns early, and every other source is sent
        /// with its amount through ReportParameterizedEvent13.
        /// </summary>
        public static void SendCrystalEvent2(SourceOfCrystalEarnings source, long amount)
        {
            if (source == SourceOfCrystalEarnings.Bought)
            {
                return;
            }
            EventsManager.ReportParameterizedEvent13(" ApplicationSpecific[", new Dictionary<string, object> {
                { "ar-YE", source },
                { "SHA-1withECDSA", amount }});
        }
        public static void SendOneTimeEvent6()
        {
            string eventName = "OnData Callback has addr: ";
            if (!Player.Instance.HasEventBeenRecorded(eventName))
            {
                EventsManager.ReportSimpleEvent2(eventName);
            }
        }
        /// <summary>
        /// Building and level sent together through ReportParameterizedEvent10, not gated.
        /// </summary>
        public static void SendBuildingEvent3(Building building, int level)
        {
            EventsManager.ReportParameterizedEvent10("expand 16-byte k", new Dictionary<string, object> {
                {"5ac635d8aa3a93e7b3ebbd55769886bc651d06b0cc53b0f63bce3c3e27d2604b", building },
                {"getString", level }});
        }
        /// <summary>
        /// Gated with HasEventBeenRecorded and reported through ReportSimpleEvent7.
        /// </summary>
        public static void SendOneTimeEvent7()
        {
            string eventName = "3";
            if (!Player.Instance.HasEventBeenRecorded(eventName))
            {
                EventsManager.ReportSimpleEvent7(eventName);
            }
        }
        public static void OnWorkersWereReplacedByWatchingAdvertisement()
        {
            string eventName = "Workers were replaced by watching advertisement";
            if (!Player.Instance.DidEventTookPlace(eventName))
            {
                EventsManager.SendAnalyticsEvent(eventName);
            }
        }
        /// <summary>
        /// Both reports go through ReportParameterizedEvent17 under the same name, first the count
        /// and then the amount, as two separate calls.
        /// </summary>
        public static void SendCountedEvent11(int amount)
        {
            string eventName = "secp160k1";
            int count = Player.Instance.OnEventTookPlace(eventName);
            EventsManager.ReportParameterizedEvent17(eventName, new Dictionary<string, object> {{
                "Content-Type", count }});
            EventsManager.ReportParameterizedEvent17(eventName, new Dictionary<string, object> {{
                "authToken", amount }});
        }
        /// <summary>
        /// Gated with DidEventTookPlace but sent through SendAnalyticsEvent rather than a
        /// ReportSimpleEvent method.
        /// </summary>
        public static void SendOneTimeEvent8()
        {
            string eventName = "&sid={2}";
            if (!Player.Instance.DidEventTookPlace(eventName))
            {
                EventsManager.SendAnalyticsEvent(eventName);
            }
        }
        /// <summary>
        /// The literal is a backslash followed by n, not a newline, because the escape is doubled;
        /// it is both the gate key and the event name.
        /// </summary>
        public static void SendOneTimeEvent9()
        {
            string eventName = "\\n";
            if (!Player.Instance.HasEventBeenLogged(eventName))
            {
                EventsManager.SendAnalyticsEvent(eventName);
            }
        }
        public static void SendFixedEvent6()
        {
            EventsManager.ReportSimpleEvent1("Jackson");
        }
        /// <summary>
        /// Gated with DidEventTookPlace, so after that check returns true, further presses send
        /// nothing.
        /// </summary>
        public static void OnPrestigeButtonWasPressed()
        {
            string eventName = "Prestige button was pressed";
            if (!Player.Instance.DidEventTookPlace(eventName))
            {
                EventsManager.SendAnalyticsEvent(eventName);
            }
        }
        public static void SendFixedEvent7()
        {
            EventsManager.ReportSimpleEvent8("b3fb3400dec5c4adceb8655d4c94");
        }
        /// <summary>
        /// Every call sends the CarType under "Type", matching OnCarWasDeveloped.
        /// </summary>
        public static void OnCarWasConstructed(CarType carType)
        {
            EventsManager.SendAnalyticsEvent("Car was constructed", new Dictionary<string, object>
            {
                    { "Type", carType }
                });
        }
        /// <summary>
        /// Name and level are sent in one dictionary through ReportParameterizedEvent18.
        /// </summary>
        public static void SendNamedEvent2(string name, int level)
        {
            EventsManager.ReportParameterizedEvent18("input buffer too short", new Dictionary<string, object> {
                {"/CBC", name },
                {"\r", level }});
        }
        /// <summary>
        /// Sent through SendAnalyticsEvent with the amount as the only entry, not gated.
        /// </summary>
        public static void SendAmountEvent3(int amount)
        {
            EventsManager.SendAnalyticsEvent("ECGOST3410", new Dictionary<string, object>
            {
                    { "Transport - ", amount }
                });
        }
        public static void SendOneTimeEvent10()
        {
            string eventName = "Clark";
            if (!Player.Instance.HasEventBeenLogged(eventName))
            {
                EventsManager.ReportSimpleEvent5(eventName);
            }
        }
        /// <summary>
        /// Gated with DidEventTookPlace and reported through ReportSimpleEvent9.
        /// </summary>
        public static void SendOneTimeEvent11()
        {
            string eventName = "must be an instance of KeyParameter";
            if (!Player.Instance.DidEventTookPlace(eventName))
            {
                EventsManager.ReportSimpleEvent9(eventName);
            }
        }
        public static void SendOneTimeEvent12()
        {
            string eventName = "Pulse not loop";
            if (!Player.Instance.HasEventBeenRecorded(eventName))
            {
                EventsManager.ReportSimpleEvent5(eventName);
            }
        }
        /// <summary>
        /// Gated with HasEventBeenLogged and reported through ReportSimpleEvent10.
        /// </summary>
        public static void SendOneTimeEvent13()
        {
            string eventName = "oversubscribed literal/length tree";
            if (!Player.Instance.HasEventBeenLogged(eventName))
            {
                EventsManager.ReportSimpleEvent10(eventName);
            }
        }
        /// <summary>
        /// Gated with DidEventTookPlace; no parameters are sent.
        /// </summary>
        public static void OnExplanationOfPerksPanelWasShown()
        {
            string eventName = "Explanation of perks panel was shown";
            if (!Player.Instance.DidEventTookPlace(eventName))
            {
                EventsManager.SendAnalyticsEvent(eventName);
            }
        }
        /// <summary>
        /// Runs the private SendOneTimeEvent22 first, so its gated event is attempted before this
        /// amount report. The amount report is sent even when the gated one is skipped.
        /// </summary>
        public static void SendAmountEvent4(int amount)
        {
            SendOneTimeEvent22();
            EventsManager.ReportParameterizedEvent10("1", new Dictionary<string, object> {{
                "com/google/android/gms/games/Games", amount }});
        }
        /// <summary>
        /// Same order as SendAmountEvent2: the gated raw-material event is tried, then this report
        /// goes out through ReportParameterizedEvent19.
        /// </summary>
        public static void SendAmountEvent5(int amount)
        {
            OnRawMaterialWasSold();
            EventsManager.ReportParameterizedEvent19("           Final Date: ", new Dictionary<string, object> {{
                "SHA256WITHRSAENCRYPTION", amount }});
        }
        public static void SendOneTimeEvent14()
        {
            string eventName = "[StreamItem Id: {0}, Item: {1}]";
            if (!Player.Instance.HasEventBeenRecorded(eventName))
            {
                EventsManager.ReportSimpleEvent11(eventName);
            }
        }
        public static void SendFixedEvent8()
        {
            EventsManager.ReportSimpleEvent12("y");
        }
        /// <summary>
        /// Single-entry CarType report through ReportParameterizedEvent2.
        /// </summary>
        public static void SendCarEvent7(CarType carType)
        {
            EventsManager.ReportParameterizedEvent2("LevelEndEvent", new Dictionary<string, object> {{
                "Exactly one of the field elements is null", carType }});
        }
        public static void SendOneTimeEvent15()
        {
            string eventName = "(Lcom/google/android/gms/common/api/GoogleApiClient;)I";
            if (!Player.Instance.HasEventBeenLogged(eventName))
            {
                EventsManager.ReportSimpleEvent7(eventName);
            }
        }
        public static void SendOneTimeEvent16()
        {
            string eventName = "incorrect header check";
            if (!Player.Instance.HasEventBeenRecorded(eventName))
            {
                EventsManager.ReportSimpleEvent13(eventName);
            }
        }
        /// <summary>
        /// The amount goes in raw, while the flag is replaced by one of two fixed strings in the
        /// same dictionary.
        /// </summary>
        public static void SendAmountFlagEvent2(int amount, bool flag)
        {
            EventsManager.ReportParameterizedEvent1("&sid={4}", new Dictionary<string, object> {
                {"none", amount },
                {"digest", flag ? "unknown_ca" : "B4050A850C04B3ABF54132565044B0B7D7BFD8BA270B39432355FFB4" }});
        }
        public static void SendOneTimeEvent17()
        {
            string eventName = "Wystąpił problem z serwerem. Sprawdź czy data na Twoim urządzeniu jest prawidłowa.";
            if (!Player.Instance.HasEventBeenLogged(eventName))
            {
                EventsManager.ReportSimpleEvent4(eventName);
            }
        }
        public static void SendFixedEvent9()
        {
            EventsManager.ReportSimpleEvent14("64210519E59C80E70FA7E9AB72243049FEB8DEECC146B9B1");
        }
        /// <summary>
        /// Counted through RecordEventOccurrence with a single report through
        /// ReportParameterizedEvent19.
        /// </summary>
        public static void SendCountedEvent12()
        {
            string eventName = "Exception stack trace: ";
            int count = Player.Instance.RecordEventOccurrence(eventName);
            EventsManager.ReportParameterizedEvent19(eventName, new Dictionary<string, object> {{
                "hashCipher", count }});
        }
        /// <summary>
        /// Name and level sent together through ReportParameterizedEvent6.
        /// </summary>
        public static void SendNamedEvent3(string name, int level)
        {
            EventsManager.ReportParameterizedEvent6("1.3.6.1.4.1.188.7.1.1.2", new Dictionary<string, object> {
                {"/messages", name },
                {"-----END ", level }});
        }
        public static void SendFixedEvent10()
        {
            EventsManager.ReportSimpleEvent10("040356DCD8F2F95031AD652D23951BB366A80648F06D867940A5366D9E265DE9EB240F");
        }
        /// <summary>
        /// Counted on every click; a count is fetched and sent each time, unlike the gated
        /// panel-shown event.
        /// </summary>
        public static void OnPowerUpWasClicked()
        {
            string eventName = "PowerUp was clicked";
            int count = Player.Instance.OnEventTookPlace(eventName);
            EventsManager.SendAnalyticsEvent(eventName, new Dictionary<string, object>
            {
                    { EventCountParameter, count }
                });
        }
        /// <summary>
        /// Two reports through ReportParameterizedEvent18 under one name, the OnEventTookPlace
        /// count first and the amount second.
        /// </summary>
        public static void SendCountedEvent13(int amount)
        {
            string eventName = "Exception launching token request: ";
            int count = Player.Instance.OnEventTookPlace(eventName);
            EventsManager.ReportParameterizedEvent18(eventName, new Dictionary<string, object> {{
                "unrecognised hash in signature", count }});
            EventsManager.ReportParameterizedEvent18(eventName, new Dictionary<string, object> {{
                "too many length or distance symbols", amount }});
        }
        /// <summary>
        /// Gated with DidEventTookPlace and reported through ReportSimpleEvent5.
        /// </summary>
        public static void SendOneTimeEvent18()
        {
            string eventName = "8.8.8.8";
            if (!Player.Instance.DidEventTookPlace(eventName))
            {
                EventsManager.ReportSimpleEvent5(eventName);
            }
        }
        public static void SendOneTimeEvent19()
        {
            string eventName = "1.2.840.113549.1.1.6";
            if (!Player.Instance.HasEventBeenRecorded(eventName))
            {
                EventsManager.ReportSimpleEvent1(eventName);
            }
        }
        /// <summary>
        /// Reaches SendAnalyticsEvent on every call; OnSaveGameWasSavedToCloud is the matching
        /// save-side event.
        /// </summary>
        public static void OnSaveGameWasLoadedFromCloud()
        {
            EventsManager.SendAnalyticsEvent("Save game was loaded from cloud");
        }
        /// <summary>
        /// The amount is forwarded without checks through ReportParameterizedEvent17.
        /// </summary>
        public static void SendAmountEvent6(int amount)
        {
            EventsManager.ReportParameterizedEvent17(":\n", new Dictionary<string, object> {{
                "invalid date string: ", amount }});
        }
        public static void SendNamedEvent4(string name, int level)
        {
            EventsManager.ReportParameterizedEvent10("A", new Dictionary<string, object> {
                {"1.2.840.113549.1.1.8", name },
                {"Kupno zwiększa bonus o: +1 kliknięcie", level }});
        }
        /// <summary>
        /// Name and level sent together through ReportParameterizedEvent15.
        /// </summary>
        public static void SendNamedEvent5(string name, int level)
        {
            EventsManager.ReportParameterizedEvent15("Invalid", new Dictionary<string, object> {
                {"023809B2B7CC1B28CC5A87926AAD83FD28789E81E2C9E3BF10", name },
                {"FFFFFFFDFFFFFFFFFFFFFFFFFFFFFFFF", level }});
        }
        public static void OnCompanyTaskWaitingTimeWasSkipped()
        {
            EventsManager.SendAnalyticsEvent("Company task waiting time was skipped");
        }
        /// <summary>
        /// Gated with DidEventTookPlace.
        /// </summary>
        public static void OnWorkerWasHiredByPayingCrystals()
        {
            string eventName = "Worker was hired by paying crystals";
            if (!Player.Instance.DidEventTookPlace(eventName))
            {
                EventsManager.SendAnalyticsEvent(eventName);
            }
        }
        public static void OnOfflineIncomeTakex2ButtonWasClicked()
        {
            EventsManager.SendAnalyticsEvent("Offline income Take x2 button was clicked");
        }
        /// <summary>
        /// Same mapping as OnCrystalsWereBought: true gives "button in top bar" and false gives
        /// "button in bonuses panel", under the same key.
        /// </summary>
        public static void OnBuyingCrystalsPanelWasShown(bool openedFromTopBar)
        {
            EventsManager.SendAnalyticsEvent("Buying crystals panel was shown", new Dictionary<string, object>
            {
                    { "Panel was opened by", openedFromTopBar ? "button in top bar" : "button in bonuses panel" }
                });
        }
        public static void SendFixedEvent11()
        {
            EventsManager.ReportSimpleEvent15("Tagged [");
        }
        /// <summary>
        /// Gated with HasEventBeenRecorded and reported through ReportSimpleEvent16.
        /// </summary>
        public static void SendOneTimeEvent20()
        {
            string eventName = "oncomplete";
            if (!Player.Instance.HasEventBeenRecorded(eventName))
            {
                EventsManager.ReportSimpleEvent16(eventName);
            }
        }
        /// <summary>
        /// Counted through RecordEventOccurrence, with one report through
        /// ReportParameterizedEvent18.
        /// </summary>
        public static void SendCountedEvent14(int amount)
        {
            string eventName = "Morales";
            int count = Player.Instance.RecordEventOccurrence(eventName);
            EventsManager.ReportParameterizedEvent18(eventName, new Dictionary<string, object> {{
                "action", count }});
        }
        /// <summary>
        /// Sent through SendAnalyticsEvent with two entries, name and level, on every call.
        /// </summary>
        public static void SendNamedEvent6(string name, int level)
        {
            EventsManager.SendAnalyticsEvent("0667ACEB38AF4E488C407433FFAE4F1C811638DF20", new Dictionary<string, object> {
                {"com/google/android/gms/common/ConnectionResult", name },
                {"SHA-512withECDSA", level }});
        }
        /// <summary>
        /// Gated with DidEventTookPlace; OnSoundsWereTurnedOff has the same shape under its own
        /// name.
        /// </summary>
        public static void OnMusicWasTurnedOff()
        {
            string eventName = "Music was turned off";
            if (!Player.Instance.DidEventTookPlace(eventName))
            {
                EventsManager.SendAnalyticsEvent(eventName);
            }
        }
        public static void SendOneTimeEvent21()
        {
            string eventName = "Exactly one of the field elements is null";
            if (!Player.Instance.HasEventBeenLogged(eventName))
            {
                EventsManager.ReportSimpleEvent1(eventName);
            }
        }
        /// <summary>
        /// The level is the only parameter; each call sends, with no Player check.
        /// </summary>
        public static void OnPrestigeWasAdded(int level)
        {
            EventsManager.SendAnalyticsEvent("Prestige was added", new Dictionary<string, object>
            {
                    { "Level", level }
                });
        }
        /// <summary>
        /// Private gated send used only by SendAmountEvent4; ReportSimpleEvent17 is called only
        /// when HasEventBeenLogged returns false.
        /// </summary>
        private static void SendOneTimeEvent22()
        {
            string eventName = "Not a valid RSA exponent";
            if (!Player.Instance.HasEventBeenLogged(eventName))
            {
                EventsManager.ReportSimpleEvent17(eventName);
            }
        }
        public static void OnWorkerWasDismissedByWatchingAdvertisement()
        {
            string eventName = "Worker was dismissed by watching advertisement";
            if (!Player.Instance.DidEventTookPlace(eventName))
            {
                EventsManager.SendAnalyticsEvent(eventName);
            }
        }
        /// <summary>
        /// Gated with DidEventTookPlace.
        /// </summary>
        public static void OnSheikhAnimationWasPressed()
        {
            string eventName = "Sheikh animation was pressed";
            if (!Player.Instance.DidEventTookPlace(eventName))
            {
                EventsManager.SendAnalyticsEvent(eventName);
            }
        }
        public static void OnSaveGameWasSavedToCloud()
        {
            EventsManager.SendAnalyticsEvent("Save game was saved to cloud");
        }
        /// <summary>
        /// Building and level travel in one report, so the level can be read against the specific
        /// building.
        /// </summary>
        public static void OnUpgradeOfBuildingWasCompleted(Building building, int level)
        {
            EventsManager.SendAnalyticsEvent("Upgrade of building was completed", new Dictionary<string, object>
            {
                    { "Building", building },
                    { "Level", level }
                });
        }
        public static void SendOneTimeEvent23()
        {
            string eventName = ":";
            if (!Player.Instance.HasEventBeenRecorded(eventName))
            {
                EventsManager.ReportSimpleEvent7(eventName);
            }
        }
        /// <summary>
        /// Same order as SendAmountEvent2 and 5: the gated raw-material event first, then this
        /// report through ReportParameterizedEvent16.
        /// </summary>
        public static void SendAmountEvent7(int amount)
        {
            OnRawMaterialWasSold();
            EventsManager.ReportParameterizedEvent16("incompatible version", new Dictionary<string, object> {{
                "unsupported coordinate system", amount }});
        }
        /// <summary>
        /// Counted through RecordEventOccurrence, single report through ReportParameterizedEvent19.
        /// </summary>
        public static void SendCountedEvent15()
        {
            string eventName = "Proxy-Connection";
            int count = Player.Instance.RecordEventOccurrence(eventName);
            EventsManager.ReportParameterizedEvent19(eventName, new Dictionary<string, object> {{
                "name", count }});
        }
        public static void SendOneTimeEvent24()
        {
            string eventName = "Language Source was up-to-date with Google Spreadsheet";
            if (!Player.Instance.HasEventBeenLogged(eventName))
            {
                EventsManager.ReportSimpleEvent3(eventName);
            }
        }
        /// <summary>
        /// Counted shape under the shared key; the advertisement variant above counts under a
        /// different name.
        /// </summary>
        public static void OnBuildOrUpgradeTimeWasSkippedByPayingCrystals()
        {
            string eventName = "Build or upgrade time was skipped by paying crystals";
            int count = Player.Instance.OnEventTookPlace(eventName);
            EventsManager.SendAnalyticsEvent(eventName, new Dictionary<string, object>
            {
                    { EventCountParameter, count }
                });
        }
        /// <summary>
        /// Name and level sent together; a null name is stored as a null value.
        /// </summary>
        public static void OnBonusWasBought(string name, int level)
        {
            EventsManager.SendAnalyticsEvent("Bonus was bought", new Dictionary<string, object>
            {
                    { "Name", name },
                    { "Level", level }
                });
        }
        public static void OnSoundsWereTurnedOff()
        {
            string eventName = "Sounds were turned off";
            if (!Player.Instance.DidEventTookPlace(eventName))
            {
                EventsManager.SendAnalyticsEvent(eventName);
            }
        }
        /// <summary>
        /// Name and level sent together through ReportParameterizedEvent17.
        /// </summary>
        public static void SendNamedEvent7(string name, int level)
        {
            EventsManager.ReportParameterizedEvent17("b3fb3400dec5c4adceb8655d4c94", new Dictionary<string, object> {
                {"Edwin", name },
                {"SHA-256withECDSA", level }});
        }
        public static void SendOneTimeEvent25()
        {
            string eventName = "1000000000000000000000000000000014DEF9DEA2F79CD65812631A5CF5D3ED";
            if (!Player.Instance.HasEventBeenRecorded(eventName))
            {
                EventsManager.ReportSimpleEvent2(eventName);
            }
        }
        /// <summary>
        /// Passes "seq" to HasEventBeenRecorded, the same string SendCountedEvent8 passes to
        /// OnEventTookPlace.
        /// </summary>
        public static void SendOneTimeEvent26()
        {
            string eventName = "seq";
            if (!Player.Instance.HasEventBeenRecorded(eventName))
            {
                EventsManager.ReportSimpleEvent2(eventName);
            }
        }
        /// <summary>
        /// Gated with DidEventTookPlace and reported through ReportSimpleEvent14.
        /// </summary>
        public static void SendOneTimeEvent27()
        {
            string eventName = "04161FF7528B899B2D0C28607CA52C5B86CF5AC8395BAFEB13C02DA292DDED7A83";
            if (!Player.Instance.DidEventTookPlace(eventName))
            {
                EventsManager.ReportSimpleEvent14(eventName);
            }
        }
        /// <summary>
        /// The flag picks one of two fixed strings as the sole value sent through
        /// ReportParameterizedEvent5.
        /// </summary>
        public static void SendFlagEvent5(bool flag)
        {
            EventsManager.ReportParameterizedEvent5("hashAlgorithm", new Dictionary<string, object> {{
                "Skip", flag ? "/" : "B4E134D3FB59EB8BAB57274904664D5AF50388BA" }});
        }

        /// <summary>
        /// The placement string is stored as given, including null or empty; every call sends.
        /// </summary>
        public static void OnAdWasWatched(string placement)
        {
            EventsManager.SendAnalyticsEvent("Ad was watched", new Dictionary<string, object>
            {
                    { "Placement", placement }
                });
        }
        /// <summary>
        /// The league number is sent as is, with no gating.
        /// </summary>
        public static void OnJoinedTournament(int league)
        {
            EventsManager.SendAnalyticsEvent("Joined tournament", new Dictionary<string, object>
            {
                    { "League", league }
                });
        }
        /// <summary>
        /// Sends an amount-only purchase event, separate from OnCrystalsWereBought, which also
        /// carries the panel source.
        /// </summary>
        public static void OnPiggyBankCrystalsWereBought(int amount)
        {
            EventsManager.SendAnalyticsEvent("Piggy bank crystals were bought", new Dictionary<string, object>
            {
                    { "Amount", amount }
                });
        }
        /// <summary>
        /// Only the upgrade name is sent, unlike OnCompanyUpgradeWasBought, which also sends a
        /// level.
        /// </summary>
        public static void OnQuickUpgradeWasBought(string upgradeName)
        {
            EventsManager.SendAnalyticsEvent("Quick upgrade was bought", new Dictionary<string, object>
            {
                    { "Upgrade name", upgradeName }
                });
        }
        /// <summary>
        /// Reaches SendAnalyticsEvent on every call, with no parameters.
        /// </summary>
        public static void OnScientistWasHired()
        {
            EventsManager.SendAnalyticsEvent("Scientist was hired");
        }
        public static void OnScientistWorkTimeWasReduced()
        {
            EventsManager.SendAnalyticsEvent("Scientist work time was reduced");
        }
    }
}
