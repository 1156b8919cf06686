/*
 * Finds the next 23:00 cutoff after a given moment; when the testing shorter-time flag is on, the
 * cutoff is ten seconds from now instead.
 */
using System;

public class PeriodOfTime
{
	public static DateTime GetEveningDateTime()
	{
		if (Singleton<Testing>.Instance != null && Singleton<Testing>.Instance.dailyLoginShorterTime)
		{
			return DateTime.UtcNow.AddSeconds(10.0);
		}
		return GetNextDateTime(DateTime.UtcNow);
	}

	public static DateTime GetEveningDateTime(DateTime A)
	{
		return GetNextDateTime(A);
	}

	private static DateTime GetNextDateTime(DateTime A)
	{
		DateTime dateTime = new DateTime(A.Year, A.Month, A.Day, 23, 0, 0);
		// Compares with the current time rather than A, so A at 22:00 gives 23:00 that day unless
		// it is already past.
		if (DateTime.UtcNow > dateTime)
		{
			dateTime = dateTime.AddDays(1.0);
		}
		return dateTime;
	}
}
