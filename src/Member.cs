/*
 * Stores a member's stats and a rank kept as a MemberRank name string; each rank method compares
 * that string to enum names.
 */
using System;

[Serializable]
public class Member
{
	public bool IsPresident()
	{
		return this.rank == MemberRank.Prezes.ToString();
	}

	public bool IsRightHandMan()
	{
		return this.rank == MemberRank.ZastepcaPrezesa.ToString();
	}

	/// <summary>
	/// Returns the zero-based position of the matching enum value, so an unmatched or null rank
	/// yields the count of MemberRank values.
	/// </summary>
	public int GetRankIndex()
	{
		int num = 0;
		foreach (object obj in Enum.GetValues(typeof(MemberRank)))
		{
			if (((MemberRank)obj).ToString() == this.rank)
			{
				break;
			}
			num++;
		}
		return num;
	}

	public string GetRank()
	{
		if (this.rank == MemberRank.Prezes.ToString())
		{
			return "Prezes";
		}
		if (this.rank == MemberRank.ZastepcaPrezesa.ToString())
		{
			return "Prawa ręka";
		}
		return "Gracz";
	}

	public string nick;

	public ulong money;

	public int prestige;

	public long fans;

	public string rank;
}
