using SkyGameKit;
using UnityEngine;

public class PanelCoinGem : Singleton<PanelCoinGem>
{
    [SerializeField] private UILabel lCoin;
    [SerializeField] private UILabel lGem;

    public void AddCoinTop(int amount, string where = "unknown", string why = "unknown")
    {
        CacheGame.SetTotalCoin(CacheGame.GetTotalCoin() + amount, where, why);
        lCoin.text = CacheGame.GetTotalCoin().ToString();
    }

    public void AddGemTop(int amount, string where, string why)
    {
        CacheGame.SetTotalGem(CacheGame.GetTotalGem() + amount, where, why);
        lGem.text = CacheGame.GetTotalGem().ToString();
    }
}
