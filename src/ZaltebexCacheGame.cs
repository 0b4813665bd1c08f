using UnityEngine;

public static class ZaltebexCacheGame
{
    private static readonly int[] eventMissionTargets = { 10, 20, 30, 50, 100 };

    public static void AddRemoveEventResources(string name, int amount, bool isEarned)
    {
        PlayerPrefs.SetInt("EventResources" + name, GetEventResources(name) + amount);
    }

    public static int GetEventResources(string name)
    {
        return PlayerPrefs.GetInt("EventResources" + name);
    }

    public static int GetEventMissionMaxProgress(int id)
    {
        return eventMissionTargets[id - 1];
    }

    public static int GetEventMissionRemainProgress(int id)
    {
        return PlayerPrefs.GetInt("EventMissionRemainProgress" + id, GetEventMissionMaxProgress(id));
    }

    public static bool IsWinterRewardClaimed(int id)
    {
        return PlayerPrefs.GetInt("WinterRewardClaimed" + id) == 1;
    }

    public static void SetWinterRewardClaimed(int id)
    {
        PlayerPrefs.SetInt("WinterRewardClaimed" + id, 1);
    }
}
