#if (!UNITY_WEBGL || UNITY_EDITOR)
using System;
using System.Collections.Generic;

namespace BestHTTP.SignalR.Messages
{
    public sealed class ProgressMessage : IServerMessage, IHubMessage
    {
        public ulong InvocationId { get; private set; }
        MessageTypes IServerMessage.Type { get { return MessageTypes.Progress; } }
        public double Progress { get; private set; }

        void IServerMessage.Parse(object data)
        {
            var root = (data as IDictionary<string, object>);
            var progress = root["P"] as IDictionary<string, object>;
            this.InvocationId = ulong.Parse(progress["I"].ToString());
            this.Progress = double.Parse(progress["D"].ToString());
        }
    }
}
#endif
