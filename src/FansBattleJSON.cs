/*
 * Serializable record of one country's rank and its total fans, stored as an unsigned 64-bit
 * count.
 */
using System;

[Serializable]
public class FansBattleJSON
{
	public int rank { get; set; }

	public string country_code { get; set; }

	public ulong total_fans { get; set; }
}
