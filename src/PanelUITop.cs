using SkyGameKit;
using UnityEngine;

public class PanelUITop : Singleton<PanelUITop>
{
    [SerializeField] private UILabel lScore;
    private int score;

    public void SetTextScore(int value)
    {
        score += value;
        lScore.text = score.ToString();
    }
}
