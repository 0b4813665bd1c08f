/*
 * Wraps PlayerPrefs reads and writes for currencies, campaign progress and per-ship state, one key
 * per value. Keys that carry an id are built by appending the number to a fixed prefix, so a
 * getter and its setter must use the same prefix and number. A getter with no default returns 0
 * for a missing key.
 */
using UnityEngine;

public static class CacheGame
{
    public static int GetTotalCoin()
    {
        return PlayerPrefs.GetInt("TotalCoin");
    }

    public static void SetTotalCoin(int value, string where, string why)
    {
        PlayerPrefs.SetInt("TotalCoin", value);
    }

    public static int GetTotalGem()
    {
        return PlayerPrefs.GetInt("TotalGem");
    }

    public static void SetTotalGem(int value, string where, string why)
    {
        PlayerPrefs.SetInt("TotalGem", value);
    }

    public static string GetDifficultCampaign()
    {
        return PlayerPrefs.GetString("DifficultCampaign", "Normal");
    }

    public static double GetValueLevelModifiServer(int level)
    {
        // The stored float is widened to double, and an unset level gives a multiplier of 1.
        return PlayerPrefs.GetFloat("ValueLevelModifiServer" + level, 1);
    }

    public static int GetCurrentLevel()
    {
        return PlayerPrefs.GetInt("CurrentLevel", 1);
    }

    public static void SetCurrentLevel(int level)
    {
        PlayerPrefs.SetInt("CurrentLevel", level);
    }

    public static Rank GetSpaceShipRank(AircraftTypeEnum aircraft)
    {
        // Appends the enum's number to the key, so StarBomb reads SpaceShipRank8. An unset key
        // gives 0, which is then cast to Rank.
        return (Rank)PlayerPrefs.GetInt("SpaceShipRank" + (int)aircraft);
    }

    public static Rank GetWingRank(WingTypeEnum wing)
    {
        return (Rank)PlayerPrefs.GetInt("WingRank" + (int)wing);
    }

    public static int GetSpaceShipIsUnlocked(int ship)
    {
        // Only ship 1 defaults to unlocked; any other unset ship reads as 0.
        return PlayerPrefs.GetInt("SpaceShipIsUnlocked" + ship, ship == 1 ? 1 : 0);
    }

    public static void SetSpaceShipIsUnlocked(int ship, int value)
    {
        PlayerPrefs.SetInt("SpaceShipIsUnlocked" + ship, value);
    }

    public static int GetSpaceShipUserSelected()
    {
        return PlayerPrefs.GetInt("SpaceShipUserSelected", 1);
    }

    public static void SetSpaceShipUserSelected(int ship)
    {
        PlayerPrefs.SetInt("SpaceShipUserSelected", ship);
    }

    public static void SetSpaceShipUserTry(int ship)
    {
        PlayerPrefs.SetInt("SpaceShipUserTry", ship);
    }

    public static void SetPurchasedStarterPack(int value)
    {
        PlayerPrefs.SetInt("PurchasedStarterPack", value);
    }

    public static void SetUsedInapp(int value)
    {
        PlayerPrefs.SetInt("UsedInapp", value);
    }

    public static int GetFinishNoelPack()
    {
        return PlayerPrefs.GetInt("FinishNoelPack");
    }

    public static void SetFinishNoelPack(int value)
    {
        PlayerPrefs.SetInt("FinishNoelPack", value);
    }

    public static int GetMaxLevel(string difficult)
    {
        // The difficulty string is appended as given, so Normal reads MaxLevelNormal, which
        // matches the GetDifficultCampaign default. An unset level starts at 1.
        return PlayerPrefs.GetInt("MaxLevel" + difficult, 1);
    }
}
