/*
 * Turns one server response dictionary into typed properties plus a list of child messages. Parse
 * reads single-letter keys for the id, flags, groups token and poll delay, then builds a concrete
 * message for each item under "M" and lets that message parse itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using BestHTTP.Extensions;

namespace BestHTTP.SignalR.Messages
{
    public sealed class MultiMessage : IServerMessage
    {
        public string MessageId { get; private set; }
        public bool IsInitialization { get; private set; }
        public string GroupsToken { get; private set; }
        public bool ShouldReconnect { get; private set; }
        public TimeSpan? PollDelay { get; private set; }

        public List<IServerMessage> Data { get; private set; }

        MessageTypes IServerMessage.Type
        {
            get
            {
                return MessageTypes.Multiple;
            }
        }

        void IServerMessage.Parse(object from)
        {
            var dic = from as IDictionary<string, object>;

            // A missing "C" key throws, and a non-dictionary input leaves dic null, which also
            // throws.
            this.MessageId = dic["C"].ToString();

            object value;
            // The flag is true only when the value parses to exactly 1, so "0" or "2" give false;
            // non-numeric text throws.
            if (dic.TryGetValue("S", out value))
                this.IsInitialization = (int.Parse(value.ToString()) == 1 ? true : false);
            else
                this.IsInitialization = false;

            // If the key is absent, GroupsToken keeps its previous value, which starts as null;
            // the same holds for PollDelay.
            if (dic.TryGetValue("G", out value))
                this.GroupsToken = value.ToString();

            if (dic.TryGetValue("T", out value))
                this.ShouldReconnect = (int.Parse(value.ToString()) == 1 ? true : false);
            else
                this.ShouldReconnect = false;

            // The value is in milliseconds, so 5000 gives five seconds.
            if (dic.TryGetValue("L", out value))
                this.PollDelay = TimeSpan.FromMilliseconds(double.Parse(value.ToString()));

            // If "M" is not enumerable, Data stays null, not empty.
            var datas = dic["M"] as IEnumerable;
            if (datas != null)
            {
                this.Data = new List<IServerMessage>();

                foreach (var data in datas)
                {
                    var obj = data as IDictionary<string, object>;

                    IServerMessage msg = null;
                    if (obj != null)
                    {
                        // "H" is tested before "I", so an item with both keys becomes a method
                        // call.
                        if (obj.ContainsKey("H"))
                            msg = new MethodCallMessage();
                        else if (obj.ContainsKey("I"))
                            msg = new ProgressMessage();
                        else
                            msg = new DataMessage();
                    }
                    else
                        msg = new DataMessage();

                    msg.Parse(data);

                    Data.Add(msg);
                }
            }
        }
    }
}
