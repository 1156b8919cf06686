/*
 * Checks small shared helpers on their own: the event manager's plain and typed listeners, parsing
 * of timestamps with an offset or in binary form, the XOR cipher's round trip, and the shortened
 * amounts shown in the interface. Each test starts from a fresh engine.
 */
using System;
using System.Globalization;
using System.Threading;
using UnityEngine.Events;
using Xunit;

[Collection("engine")]
public class HelperRulesTests
{
	public HelperRulesTests() { Engine.Fresh(); }

	[Fact]
	public void EventManagerCallsListenersWithAndWithoutParameterAndRefusesAnotherType()
	{
		int plain = 0;
		long received = 0;
		UnityAction listener = () => plain++;
		EventManager.AddListener("plain", listener);
		EventManager.AddListener<long>("withValue", v => received = v);
		EventManager.TriggerEvent("plain");
		EventManager.TriggerEvent<long>("withValue", 42L);
		EventManager.RemoveListener("plain", listener);
		// After removal the listener is not called again, and triggering an event nobody listens
		// to does nothing, so plain stays at 1.
		EventManager.TriggerEvent("plain");
		EventManager.TriggerEvent("nobodyListens");
		Assert.Equal(1, plain);
		Assert.Equal(42L, received);
		// A listener registered for long is not called with an int payload; the manager throws a
		// plain Exception instead.
		Assert.Throws<Exception>(() => EventManager.TriggerEvent<int>("withValue", 1));
	}

	[Fact]
	public void ParseDateTimeTurnsTheOffsetIntoUtcAndFallsBackToBinary()
	{
		// +03:00 is three hours ahead of UTC, so 12:00 becomes 09:00 UTC; with -03:00 the same
		// time gives 15:00.
		Assert.Equal(new DateTime(2020, 5, 1, 9, 0, 0), ParseDateTime.GetDate("2020-05-01T12:00:00+03:00", "0"));
		Assert.Equal(new DateTime(2020, 5, 1, 15, 0, 0), ParseDateTime.GetDate("2020-05-01T12:00:00-03:00", "0"));
		DateTime stamp = new DateTime(2019, 1, 2, 3, 4, 5);
		// With an empty first string, the second is read as a DateTime in its ToBinary form.
		Assert.Equal(stamp, ParseDateTime.GetDate("", stamp.ToBinary().ToString()));
	}

	[Fact]
	public void XorCipherRoundTripsAndHidesTheText()
	{
		// Polish letters and punctuation make sure that characters outside ASCII survive the round
		// trip.
		string token = "abc.DEF-123_żółć";
		string encrypted = XORCipher.Encrypt(token);
		Assert.NotEqual(token, encrypted);
		Assert.Equal(token, XORCipher.Decrypt(encrypted));
	}

	[Fact]
	public void DisplayedAmountShortensWithSuffixes()
	{
		CultureInfo culture = Thread.CurrentThread.CurrentCulture;
		// The invariant culture fixes the decimal separator as ".", so the expected strings hold
		// on any machine; the finally block restores the culture.
		Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
		try
		{
			Assert.Equal("999", DisplayedAmount.GetDisplayedAmount(999L));
			// 1234 keeps one decimal as "1.2K", 12500 shows none as "12K", and 1050000 loses its
			// ".05" to show "1M".
			Assert.Equal("1.2K", DisplayedAmount.GetDisplayedAmount(1234L));
			Assert.Equal("12K", DisplayedAmount.GetDisplayedAmount(12500L));
			Assert.Equal("1M", DisplayedAmount.GetDisplayedAmount(1050000L));
			Assert.Equal("5aa", DisplayedAmount.GetDisplayedAmount(5000000000L));
			Assert.Equal("1 234 567", DisplayedAmount.GetDisplayedAmountWithSpaces(1234567L));
		}
		finally { Thread.CurrentThread.CurrentCulture = culture; }
	}
}
