/*
 * Turns an already-deserialized SignalR hub failure reply into read-only properties. Parse reads a
 * dictionary keyed by single letters, requires the invocation id under "I", and sets each other
 * property only when its key is present, so absent keys leave defaults.
 */
#pragma warning disable
using System;
using System.Collections.Generic;

namespace BestHTTP.SignalR.Messages
{
    /// <summary>
    ///  Reports a hub invocation failure.
    /// </summary>
    public sealed class FailureMessage : IServerMessage, IHubMessage
    {
        public ulong InvocationId { get; private set; }

        public bool IsHubError { get; private set; }

        /// <summary>
        /// The error message of the hub method invocation.
        /// </summary>
        public string ErrorMessage { get; private set; }

        /// <summary>
        /// Exception's stack trace.
        /// </summary>
        public string StackTrace { get; private set; }
        
        /// <summary>
        /// Additional, user defined, error information.
        /// </summary>
        public IDictionary<string, object> AdditionalData { get; private set; }

        public IDictionary<string, object> State { get; private set; }

        MessageTypes IServerMessage.Type { get { return MessageTypes.Failure; } }

        void IServerMessage.Parse(object data)
        {
            var root = data as IDictionary<string, object>;

            // The value's text must parse as an unsigned 64-bit integer, so a missing "I" or
            // non-numeric text throws here before any other field is set.
            this.InvocationId = UInt64.Parse(root["I"].ToString());
            
            object obj;
            if (root.TryGetValue("E", out obj))
                this.ErrorMessage = obj.ToString();
            if (root.TryGetValue("H", out obj))
                this.IsHubError = int.Parse(obj.ToString()) == 1 ? true : false;
            if (root.TryGetValue("D", out obj))
                this.AdditionalData = obj as IDictionary<string, object>;
            if (root.TryGetValue("T", out obj))
                this.StackTrace = obj.ToString();
            if (root.TryGetValue("S", out obj))
                this.State = obj as IDictionary<string, object>;
        }
    }
}
