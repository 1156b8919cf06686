#if !BESTHTTP_DISABLE_PROXY && (!UNITY_WEBGL || UNITY_EDITOR)
using System;
using System.Collections.Generic;

namespace BestHTTP.Extensions
{
    /// <summary>
    /// Parser for the Headers.
    /// </summary>
    public sealed class HeaderParser : KeyValuePairList
    {
        /// <summary>
        /// Constructor that will parse the <see cref="Values"/> list.
        /// </summary>
        /// <param name="values">The value that will be parsed.</param>
        public HeaderParser(string values) : base()
        {
            this.Values = this.Parse(values);
        }

        private List<HeaderValue> Parse(string values)
        {
            var result = new List<HeaderValue>();

            int pos = 0;

            try
            {
                while (pos < values.Length)
                {
                    var kvp = new HeaderValue();

                    kvp.Parse(values, ref pos);

                    result.Add(kvp);
                }
            }
            catch(Exception ex)
            {
                HTTPManager.Logger.Exception("HeaderParser - Parse", values, ex);
            }

            return result;
        }
        
    }
}
#endif
