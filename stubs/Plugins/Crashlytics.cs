// Stand-in for Fabric Crashlytics (Fabric.Crashlytics): keeps the user name and the exceptions recorded,
// where the host and the tests can read them.
using System.Collections.Generic;

namespace Fabric.Crashlytics
{
	public static class Crashlytics
	{
		public static string userName { get; private set; }
		/// <summary>The custom exceptions recorded so far: name, reason and stack trace.</summary>
		public static readonly List<string[]> recordedExceptions = new List<string[]>();

		public static void SetUserName(string name) { userName = name; }

		public static void RecordCustomException(string name, string reason, string stackTraceString)
		{
			recordedExceptions.Add(new[] { name, reason, stackTraceString });
		}
	}
}
