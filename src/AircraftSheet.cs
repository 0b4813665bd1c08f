/*
 * Static table of aircraft rows keyed by numeric id. Each row holds a display name and six
 * integers, one for each rank from C to SSS. Get is the only way to read a row, and
 * HangarValue.AircraftNames uses it with the AircraftTypeEnum value as the key.
 */
using System.Collections.Generic;

public class AircraftSheet
{
    public string name;
    public int skill_rank_c;
    public int skill_rank_b;
    public int skill_rank_a;
    public int skill_rank_s;
    public int skill_rank_ss;
    public int skill_rank_sss;

    /// <summary>
    /// Ids 4 and 5 have no rows, which matches the gaps in AircraftTypeEnum. The rows are built
    /// once and shared, so Get always returns the same instance for an id, and writing to its
    /// public fields changes that row for every later caller.
    /// </summary>
    private static readonly Dictionary<int, AircraftSheet> rows = new Dictionary<int, AircraftSheet>
    {
        { 1, new AircraftSheet { name = "BataFD", skill_rank_c = 9, skill_rank_b = 1, skill_rank_a = 2, skill_rank_s = 14, skill_rank_ss = 7, skill_rank_sss = 8 } },
        { 2, new AircraftSheet { name = "Sky Wraith", skill_rank_c = 10, skill_rank_b = 1, skill_rank_a = 2, skill_rank_s = 15, skill_rank_ss = 6, skill_rank_sss = 8 } },
        { 3, new AircraftSheet { name = "Fury of Ares", skill_rank_c = 11, skill_rank_b = 1, skill_rank_a = 7, skill_rank_s = 16, skill_rank_ss = 2, skill_rank_sss = 8 } },
        { 6, new AircraftSheet { name = "MacBird", skill_rank_c = 12, skill_rank_b = 1, skill_rank_a = 7, skill_rank_s = 17, skill_rank_ss = 6, skill_rank_sss = 8 } },
        { 7, new AircraftSheet { name = "Twilight X", skill_rank_c = 13, skill_rank_b = 1, skill_rank_a = 7, skill_rank_s = 18, skill_rank_ss = 3, skill_rank_sss = 8 } },
        { 8, new AircraftSheet { name = "StarBomb", skill_rank_c = 19, skill_rank_b = 7, skill_rank_a = 6, skill_rank_s = 20, skill_rank_ss = 3, skill_rank_sss = 8 } },
        { 9, new AircraftSheet { name = "Ice Shard", skill_rank_c = 21, skill_rank_b = 2, skill_rank_a = 7, skill_rank_s = 22, skill_rank_ss = 6, skill_rank_sss = 8 } }
    };

    public static AircraftSheet Get(int id)
    {
        // Uses the indexer, so an id with no row, such as 4, throws KeyNotFoundException instead
        // of returning null.
        return rows[id];
    }
}
