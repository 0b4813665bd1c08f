using System.Collections.Generic;

public class WingSheet
{
    public int skill_rank_c;
    public int skill_rank_b;
    public int skill_rank_a;
    public int skill_rank_s;
    public int skill_rank_ss;
    public int skill_rank_sss;

    private static readonly Dictionary<int, WingSheet> rows = new Dictionary<int, WingSheet>
    {
        { 1, new WingSheet { skill_rank_c = 23, skill_rank_b = 25, skill_rank_a = 7, skill_rank_s = 26, skill_rank_ss = 27, skill_rank_sss = 26 } },
        { 2, new WingSheet { skill_rank_c = 24, skill_rank_b = 7, skill_rank_a = 28, skill_rank_s = 26, skill_rank_ss = 27, skill_rank_sss = 7 } },
        { 3, new WingSheet { skill_rank_c = 29, skill_rank_b = 7, skill_rank_a = 1, skill_rank_s = 26, skill_rank_ss = 27, skill_rank_sss = 30 } }
    };

    public static WingSheet Get(int id)
    {
        return rows[id];
    }
}
