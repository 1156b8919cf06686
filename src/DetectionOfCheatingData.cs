using System;
using System.Collections.Generic;

public class DetectionOfCheatingData
{
	/// <summary>
	/// How many times the clock was found wrong.
	/// </summary>
	public int cheatingWasDetected;
	public bool detectionOfCheatingWasNotSavedOnline;
	public List<DateTime> datesWhenGameStartedOrResumed = new List<DateTime>();
}
