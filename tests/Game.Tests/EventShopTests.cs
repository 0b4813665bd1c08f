/*
 * Tests the event shop for the XMas_2018 candy resource. It covers buying candy with gold, gems or
 * dollars, and dollar packs that credit candy only when the store pays. It also covers exchanging
 * candy for a reward or for random boxes, and the mission progress bars. FixedRandom pins the
 * value every random draw returns, so box rolls can be checked.
 */
using StandIn;
using UnityEngine;
using Xunit;

public class EventShopTests : GameTest
{
    /// <summary>
    /// Returns the same double from every NextDouble call, so a box draw lands on a chosen point of
    /// the cumulative percents.
    /// </summary>
    private sealed class FixedRandom : System.Random
    {
        private readonly double value;

        public FixedRandom(double value)
        {
            this.value = value;
        }

        public override double NextDouble()
        {
            return value;
        }
    }

    public EventShopTests()
    {
        Menu.EventShop();
        Host.Frame(0.02f);
    }

    private static int Candy()
    {
        return ZaltebexCacheGame.GetEventResources("XMas_2018");
    }

    [Theory]
    [InlineData("BuyCandyGold", "TotalCoin", 1000, 10, "Gold")]
    [InlineData("BuyCandyGem", "TotalGem", 10, 20, "Gem")]
    public void CandyIsBoughtWithExactlyTheCostAndRefusedWhenShort(string row, string balance, int cost, int candy, string resource)
    {
        // The balance equals the cost, so the first buy leaves 0 and credits the candy. The second
        // buy is short and opens the IAP offer for that resource instead of spending.
        Save(balance, cost);
        Find<BuyEventItem>(row).OnClickBtnBuy();
        Assert.Equal(candy, Candy());
        Assert.Equal(0, PlayerPrefs.GetInt(balance));
        Assert.Contains("Message OnChangeResourceAmount XMas_2018", Host.Log);
        Assert.Equal("You have received +" + candy + " Candy", Text("ToastText"));
        Find<BuyEventItem>(row).OnClickBtnBuy();
        Assert.True(Shown("QuestOpenIAP"));
        Assert.Equal(resource, Text("QuestResource"));
        Assert.Equal(candy, Candy());
    }

    [Theory]
    [InlineData(1, "Store inapp_event_black_1usd unpaid")]
    [InlineData(5, "Store inapp_event_black_5usd unpaid")]
    [InlineData(10, "Store inapp_event_black_10usd unpaid")]
    [InlineData(20, "Store inapp_event_black_20usd unpaid")]
    [InlineData(50, "Store inapp_event_black_50usd unpaid")]
    [InlineData(100, "Store inapp_event_black_100usd unpaid")]
    [InlineData(2, null)]
    public void DollarRowsAskTheStoreOnlyForTheirSixAmounts(int dollars, string storeLine)
    {
        // Only 1, 5, 10, 20, 50 and 100 dollars map to a store product, so 2 sends no store
        // request. No candy is credited while the store has not paid.
        BuyEventItem row = Find<BuyEventItem>("BuyCandyDollar").Edit("buyResourceRequire", dollars);
        Assert.Equal("$" + dollars, Text("BuyCandyDollarPrice"));
        row.OnClickBtnBuy();
        Assert.Equal(storeLine, Host.Log.Find(line => line.StartsWith("Store")));
        Assert.Equal(0, Candy());
    }

    [Fact]
    public void EditorCallbacksKeepIconsAndLabelsInStep()
    {
        BuyEventItem row = Find<BuyEventItem>("BuyCandyGold");
        Assert.Equal("icon_candy", Sprite("BuyCandyGoldIcon"));
        // Edit reruns the row's editor callbacks. After switching to Dollar the resource icon
        // still shows gems while the price label becomes a dollar amount.
        row.Edit("buyType", BuyType.Gem).Edit("targetItemAmount", 7);
        Assert.Equal("icon_gem", Sprite("BuyCandyGoldResource"));
        Assert.Equal("7", Text("BuyCandyGoldAmount"));
        row.Edit("buyType", BuyType.Dollar).Edit("buyResourceRequire", 20);
        Assert.Equal("icon_gem", Sprite("BuyCandyGoldResource"));
        Assert.Equal("$20", Text("BuyCandyGoldPrice"));
    }

    [Fact]
    public void DollarPackIsCreditedOnlyForItsOwnPaidPurchase()
    {
        Assert.Equal(string.Empty, Text("CandyPack5Price"));
        Assert.Equal("5", Text("CandyPack5Vip"));
        // The first buy is unpaid and credits nothing. With Store.Pays set, the same pack gives
        // 500 candy.
        Find<BuyEventItemByDollar>("CandyPack5").OnClickBtnBuy();
        Assert.Equal(0, Candy());
        Store.Pays = true;
        Find<BuyEventItemByDollar>("CandyPack5").OnClickBtnBuy();
        Assert.Equal(500, Candy());
        Assert.Equal("You have received +500 Candy", Text("ToastText"));
        // With the 5 pack's object inactive, buying the 10 pack adds 1200, for a total of 1700.
        Build.Find("CandyPack5").SetActive(false);
        Find<BuyEventItemByDollar>("CandyPack10").OnClickBtnBuy();
        Assert.Equal(1700, Candy());
    }

    [Fact]
    public void ExchangeTakesEventItemsAndShowsTheReward()
    {
        Save("EventResourcesXMas_2018", 100);
        // The exchange takes all 100 candy for 50 gems shown in slot 1. The second try has no
        // candy, so it only shows a toast.
        Find<ExchangeRewardByEventItem>("ExchangeGems").OnClickBtnExchange();
        Assert.Equal(0, Candy());
        Assert.Equal(50, CacheGame.GetTotalGem());
        Assert.Equal("Gem", Sprite("Slot1Icon"));
        Assert.Equal("50", Text("Slot1Amount"));
        Assert.False(Shown("Slot2"));
        Find<ExchangeRewardByEventItem>("ExchangeGems").OnClickBtnExchange();
        Assert.Equal("Not enough resources", Text("ToastText"));
        Assert.Equal(50, CacheGame.GetTotalGem());
    }

    [Fact]
    public void BoxExchangeDrawsItsCountOfRewardsAndShowsItsSheet()
    {
        // Box 2 uses up the whole 2000 candy and fills exactly four slots. Box 3 then fails for
        // lack of candy, though its rewards sheet still opens.
        Assert.Equal("Get 4 random items", Text("Box2Des"));
        Save("EventResourcesXMas_2018", 2000);
        Find<PanelBoxExchangeEvent>("BoxExchange").OnClickBtnExchangeBox2();
        Assert.Equal(0, Candy());
        Assert.True(Shown("Slot4"));
        Assert.False(Shown("Slot5"));
        Assert.NotEqual(string.Empty, Text("Slot4Amount"));
        Find<PanelBoxExchangeEvent>("BoxExchange").OnClickBtnExchangeBox3();
        Assert.Equal("Not enough resources", Text("ToastText"));
        Find<PanelBoxExchangeEvent>("BoxExchange").ShowBox3PanelRewardsInfo();
        Assert.True(Shown("RewardsInfoPanel"));
        Assert.Equal("10000 Gold", Text("RewardInfo1"));
    }

    [Theory]
    [InlineData(0.5, 9000, 0, 0)]
    [InlineData(0.51, 0, 60, 0)]
    [InlineData(0.99, 0, 0, 6)]
    public void BoxRewardIsTheFirstRowWhoseCumulativePercentCoversTheRoll(double roll, int coins, int gems, int droneCards)
    {
        // Box 1 costs 1500 candy. A roll of 0.5 still gets coins while 0.51 gets gems, so a row
        // covers the roll up to and including its cumulative percent; 0.99 reaches the drone-card
        // row.
        Random.generator = new FixedRandom(roll);
        Save("EventResourcesXMas_2018", 1500);
        Find<PanelBoxExchangeEvent>("BoxExchange").OnClickBtnExchangeBox1();
        Assert.Equal(coins, CacheGame.GetTotalCoin());
        Assert.Equal(gems, CacheGame.GetTotalGem());
        Assert.Equal(droneCards, PlayerPrefs.GetInt("ItemDroneGeneralCard"));
    }

    [Fact]
    public void MissionsShowDoneOverTargetWithTheirBars()
    {
        Save("EventMissionRemainProgress2", 5);
        // Turning the panel off and on refreshes it. With 5 left of a 20 target, mission 2 shows
        // 15/20 and its bar is scaled to 15/20 = 0.75.
        Build.Find("Missions").SetActive(false);
        Build.Find("Missions").SetActive(true);
        Assert.Equal("0/10", Text("Mission1Progress"));
        Assert.Equal("15/20", Text("Mission2Progress"));
        Assert.Equal(0.75f, Build.Find("Mission2Bar").transform.localScale.x);
    }
}
