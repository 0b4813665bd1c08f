using System.Collections.Generic;
using Scs.ME;
using UnityEngine;

public class PanelRewardsInfoEvent : MonoBehaviour
{
    [SerializeField] private GameObject panel;
    [SerializeField] private UILabel[] lRewards;

    public void ShowBox1RewardsInfo()
    {
        ShowRewards(SummerHoliday_Box1Sheet.GetDictionary());
    }

    public void ShowBox2RewardsInfo()
    {
        ShowRewards(SummerHoliday_Box2Sheet.GetDictionary());
    }

    public void ShowBox3RewardsInfo()
    {
        ShowRewards(SummerHoliday_Box3Sheet.GetDictionary());
    }

    private void ShowRewards(Dictionary<int, SummerHolidayBoxRow> rows)
    {
        for (int i = 0; i < lRewards.Length; i++)
        {
            lRewards[i].text = rows.ContainsKey(i + 1) ? rows[i + 1].amount + " " + rows[i + 1].name : string.Empty;
        }
        panel.SetActive(true);
    }
}
