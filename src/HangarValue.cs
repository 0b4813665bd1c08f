/*
 * Static lookup tables from game ids to display names and sprite names. The tables chain together:
 * EventItemName(XMas_2018) gives Candy, and ItemSpriteName maps Candy to icon_candy.
 */
using System.Collections.Generic;
using SgkCore;

public static class HangarValue
{
    public static readonly Dictionary<string, string> ItemSpriteName = new Dictionary<string, string>
    {
        { "Candy", "icon_candy" }
    };

    private static readonly Dictionary<EventItemType, string> eventItemNames = new Dictionary<EventItemType, string>
    {
        { EventItemType.XMas_2018, "Candy" }
    };

    /// <summary>
    /// Dollar has no entry, so indexing with it throws KeyNotFoundException.
    /// </summary>
    public static readonly Dictionary<BuyType, string> BuyResourceSpriteName = new Dictionary<BuyType, string>
    {
        { BuyType.Gold, "icon_coin" },
        { BuyType.Gem, "icon_gem" }
    };

    /// <summary>
    /// Indexed directly by skill number, with slots 0, 4 and 5 null; for example, 14 gives Double
    /// Rifle.
    /// </summary>
    private static readonly string[] skillNames =
    {
        null, "Upgrade Module", "Heavy Shell", "Extra Power", null, null, "Mystic Power", "Life Surge", "Big Cargo", "Open Fire",
        "Fire Ball", "Fury Blade", "Phoenix Rise", "X-Laser", "Double Rifle", "Heavy Missile", "Laser Strike", "Sonic Wave", "X-Gatling", "Rain of Bombs",
        "Splash Shot", "Ice Storm", "Ice Missile", "Judgement", "Atonement", "Magic Module", "Overgrowth Force", "Power Unlock", "Huge Cargo", "Skywrath Blade",
        "Ultra Shell"
    };

    public static string EventItemName(EventItemType type)
    {
        return eventItemNames[type];
    }

    public static string SkillNames(int number)
    {
        // A number outside 0 to 30 throws IndexOutOfRangeException.
        return skillNames[number];
    }

    public static string AircraftNames(AircraftTypeEnum aircraft)
    {
        // The enum value is used as the row key, so StarBomb (8) gives the name StarBomb.
        return AircraftSheet.Get((int)aircraft).name;
    }
}
