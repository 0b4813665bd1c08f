/*
 * Holds shared PvP state: a required-level constant, a timestamp, the latest version config and
 * the saved player name.
 */
using System;
using Mp.Pvp;
using UnityEngine;

public static class CachePvp
{
    public const int RequireLevelPlayerInfo = 5;

    public static DateTime dateTime;

    public static SCVersionConfig sCVersionConfig = new SCVersionConfig();

    public static string Name
    {
        get { return PlayerPrefs.GetString("PvpName"); }
    }
}
