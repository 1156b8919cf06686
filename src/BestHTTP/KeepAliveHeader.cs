using System;
using System.Collections.Generic;

using BestHTTP.Extensions;

namespace BestHTTP
{
	internal sealed class KeepAliveHeader
	{
		/// <summary>
		/// The server may indicate that it will close unused connections after the advertised time.
		/// </summary>
		public TimeSpan TimeOut { get; private set; }

		/// <summary>
		/// The maximum number of requests the server allows on this connection.
		/// </summary>
		public int MaxRequests { get; private set; }

		public void Parse(List<string> headerValues)
		{
		    // Only the first header value is read; an empty list throws.
		    var kvp = new HeaderParser(headerValues[0]);

			HeaderValue value;
			if (kvp.TryGet("timeout", out value) && value.HasValue)
			{
				int intValue = 0;
				// A timeout that isn't a whole number leaves connections open without limit; "5"
				// gives five seconds.
				if (int.TryParse(value.Value, out intValue))
					TimeOut = TimeSpan.FromSeconds(intValue);
				else
					TimeOut = TimeSpan.MaxValue;
			}

			if (kvp.TryGet("max", out value) && value.HasValue)
			{
				int intValue = 0;
				// A max that isn't a whole number means no request limit.
				if (int.TryParse(value.Value, out intValue))
					MaxRequests = intValue;
				else
					MaxRequests = int.MaxValue;
			}
		}
	}
}
