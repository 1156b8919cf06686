/*
 * Holds the reply to a hub method call: its invocation id, an optional return value and an
 * optional state dictionary. Parse fills these from an already decoded dictionary with the keys
 * "I", "R" and "S", and the public properties only read them back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using BestHTTP.SignalR.JsonEncoders;

namespace BestHTTP.SignalR.Messages
{
    public sealed class ResultMessage : IServerMessage, IHubMessage
    {
        public ulong InvocationId { get { return invocationId; } private set { invocationId = value; } }
        public IDictionary<string, object> State { get { return state; } private set { state = value; } }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ulong invocationId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private object returnedObject;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IDictionary<string, object> state;

        public object ReturnValue { get { return returnedObject; } private set { returnedObject = value; } }

        MessageTypes IServerMessage.Type { get { return MessageTypes.Result; } }

        void IServerMessage.Parse(object data)
        {
            var dict = data as IDictionary<string, object>;

            // The id goes through ToString before parsing, so any value whose text is an unsigned
            // decimal number works. A missing "I" key or non-dictionary data throws.
            this.InvocationId = ulong.Parse(dict["I"].ToString());

            object temp;
            // "R" and "S" are optional, and an absent key leaves that property unchanged.
            if (dict.TryGetValue("R", out temp))
                ReturnValue = temp;

            // A value under "S" that is not a string-keyed dictionary sets State to null.
            if (dict.TryGetValue("S", out temp))
                State = temp as IDictionary<string, object>;
        }
    }
}
