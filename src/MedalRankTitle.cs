/*
 * Turns an integer PvP rank into a localized title: the constructor casts the rank to a private
 * enum and stores the matching ScriptLocalization entry, which ToString returns.
 */
using I2.Loc;

public class MedalRankTitle
{
	private enum MedalTitle
	{
		/// <summary>
		/// Numbering starts at 1, so rank 1 is Bronze and rank 8 is Legend.
		/// </summary>
		Bronze = 1,
		Silver,
		Gold,
		Platinum,
		Diamond,
		Master,
		Challenger,
		Legend
	}

	/// <summary>
	/// Kept for any rank outside 1 to 8, such as 0 or 9, because no case matches it.
	/// </summary>
	private string rankTitle = "unknown";

	public MedalRankTitle(int rank)
	{
		switch ((MedalTitle)rank)
		{
		case MedalTitle.Bronze:
			rankTitle = ScriptLocalization.rank_pvp_bronze;
			break;
		case MedalTitle.Silver:
			rankTitle = ScriptLocalization.rank_pvp_silver;
			break;
		case MedalTitle.Gold:
			rankTitle = ScriptLocalization.rank_pvp_gold;
			break;
		case MedalTitle.Platinum:
			rankTitle = ScriptLocalization.rank_pvp_platinum;
			break;
		case MedalTitle.Diamond:
			rankTitle = ScriptLocalization.rank_pvp_diamond;
			break;
		case MedalTitle.Master:
			rankTitle = ScriptLocalization.rank_pvp_master;
			break;
		case MedalTitle.Challenger:
			rankTitle = ScriptLocalization.rank_pvp_challenger;
			break;
		case MedalTitle.Legend:
			rankTitle = ScriptLocalization.rank_pvp_legend;
			break;
		}
	}

	/// <summary>
	/// Each cast builds a new instance.
	/// </summary>
	public static explicit operator MedalRankTitle(int rank)
	{
		return new MedalRankTitle(rank);
	}

	public override string ToString()
	{
		return rankTitle;
	}
}
