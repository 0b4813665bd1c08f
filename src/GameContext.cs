/*
 * Keeps static game-mode and reward-popup state, adds rewards to the saved totals and logs
 * purchase events. AddGiftToPlayer leaves the last reward kind and amount in static fields.
 */
using System;
using Firebase.Analytics;
using UnityEngine;

public static class GameContext
{
    public enum ModeGamePlay
    {
        Campaign,
        EndLess,
        Events,
        Tournament,
        TryPlane
    }

    public enum TypeItemInPopupItemReward
    {
        Gold,
        Gem,
        DroneGeneralCard
    }

    public static ModeGamePlay modeGamePlay;

    public static TypeItemInPopupItemReward typeItemPopupItemReward;

    public static int numItemPopupItemReward;

    public static void AddGiftToPlayer(string gift, int amount, bool showPopup, string where, string why)
    {
        // The parse is case-sensitive. An unknown name throws ArgumentException, while a numeric
        // string such as 1 parses as Gem.
        TypeItemInPopupItemReward type = (TypeItemInPopupItemReward)Enum.Parse(typeof(TypeItemInPopupItemReward), gift);
        switch (type)
        {
            case TypeItemInPopupItemReward.Gold:
                CacheGame.SetTotalCoin(CacheGame.GetTotalCoin() + amount, where, why);
                break;
            case TypeItemInPopupItemReward.Gem:
                CacheGame.SetTotalGem(CacheGame.GetTotalGem() + amount, where, why);
                break;
            default:
                // Any other kind is stored under Item plus its name; for example, DroneGeneralCard
                // uses ItemDroneGeneralCard.
                PlayerPrefs.SetInt("Item" + gift, PlayerPrefs.GetInt("Item" + gift) + amount);
                break;
        }
        typeItemPopupItemReward = type;
        numItemPopupItemReward = amount;
    }

    public static void TrackAppflyerPurchase(string product, double revenue, string currency)
    {
        // Revenue and currency are joined into one text value, so 0.99 and USD give 0.99 USD in
        // the current number format.
        FirebaseAnalytics.LogEvent("af_purchase", new Parameter("product", product), new Parameter("revenue", revenue + " " + currency));
    }
}
