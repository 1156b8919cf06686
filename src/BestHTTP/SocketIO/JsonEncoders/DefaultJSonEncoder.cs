/*
 * Bridges IJsonEncoder to the library's JSON.Json serializer, converting between JSON text and
 * object lists.
 */
using System.Collections.Generic;

namespace BestHTTP.SocketIO.JsonEncoders
{
    public sealed class DefaultJSonEncoder : IJsonEncoder
    {
        public List<object> Decode(string json)
        {
            // Any decoded result that is not a List<object> becomes null through the as cast.
            return JSON.Json.Decode(json) as List<object>;
        }

        public string Encode(List<object> obj)
        {
            return JSON.Json.Encode(obj);
        }
    }
}
