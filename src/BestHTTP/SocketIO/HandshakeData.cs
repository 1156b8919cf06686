/*
 * Decodes the JSON text of a Socket.IO "open" message into a session id, a list of upgrade
 * transports and two ping timings. Parse runs the JSON decoder, then fills each property through
 * the private Get helpers. If any helper throws, Parse returns false instead of passing the error
 * on.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using BestHTTP.JSON;

namespace BestHTTP.SocketIO
{
    /// <summary>
    /// Helper class storing all information from an "open" message's data received from the server.
    /// </summary>
    public sealed class HandshakeData
    {
        /// <summary>
        /// The session ID.
        /// </summary>
        public string Sid
        {
            get { return sid; }
            private set { sid = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string sid;

        /// <summary>
        /// List of possible transport to upgrade connection.
        /// </summary>
        public List<string> Upgrades
        {
            get { return upgrades; }
            private set { upgrades = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<string> upgrades;

        /// <summary>
        /// Ping interval in milliseconds.
        /// </summary>
        public TimeSpan PingInterval
        {
            get { return pingInterval; }
            private set { pingInterval = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private TimeSpan pingInterval;

        /// <summary>
        /// Ping timeout in milliseconds.
        /// </summary>
        public TimeSpan PingTimeout
        {
            get { return pingTimeout; }
            private set { pingTimeout = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private TimeSpan pingTimeout;

        /// <summary>
        /// Parse the raw handshake content.
        /// </summary>
        public bool Parse(string rawData)
        {
            bool success = false;
            var decoded = Json.Decode(rawData, ref success) as Dictionary<string, object>;
            if (!success)
                return false;

            // Properties are assigned in order, so if a later key fails, the earlier properties
            // have already been overwritten with the new values.
            try
            {
                this.Sid = GetString(decoded, "sid");
                this.Upgrades = GetStringList(decoded, "upgrades");
                // The decoded millisecond count is truncated to an int, so a value of 25000
                // becomes a TimeSpan of 25 seconds.
                this.PingInterval = TimeSpan.FromMilliseconds(GetInt(decoded, "pingInterval"));
                this.PingTimeout = TimeSpan.FromMilliseconds(GetInt(decoded, "pingTimeout"));
            }
            catch
            {
                return false;
            }

            return true;
        }

        private static string GetString(Dictionary<string, object> data, string key)
        {
            // A value that is present but not a string yields null rather than throwing.
            return Get(data, key) as string;
        }

        private static int GetInt(Dictionary<string, object> data, string key)
        {
            // Unboxing only succeeds when the decoder stored a boxed double; any other type throws
            // InvalidCastException, which Parse catches and turns into a false result.
            return (int)(double)Get(data, key);
        }

        private static object Get(Dictionary<string, object> data, string key)
        {
            object value;
            // A missing key throws here, so an absent field makes Parse return false.
            if (!data.TryGetValue(key, out value))
            {
                throw new Exception(string.Format(
                  "Can't get {0} from Handshake data!", (object)key));
            }
            return value;
        }

        private static List<string> GetStringList(Dictionary<string, object> data, string key)
        {
            // If the value is not a List<object>, items is null and reading Count throws, which
            // Parse catches.
            List<object> items = Get(data, key) as List<object>;
            List<string> result = new List<string>(items.Count);
            for (int i = 0; i < items.Count; i++)
            {
                // Non-string entries are dropped silently, so the result may be shorter than the
                // source list.
                string item = items[i] as string;
                if (item != null)
                {
                    result.Add(item);
                }
            }
            return result;
        }
    }
}
