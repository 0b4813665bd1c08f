/*
 * Reads two event end times stored as date-time strings in PlayerPrefs, and falls back to fixed
 * defaults when a key was never written.
 */
using UnityEngine;

public static class CacheFireBase
{
    public static string GetDayFinishNoel2018
    {
        get { return PlayerPrefs.GetString("DayFinishNoel2018", "2019-01-07 00:00:00"); }
    }

    public static string GetDayFinishEvent
    {
        get { return PlayerPrefs.GetString("DayFinishEvent", "2018-11-27 00:00:00"); }
    }
}
