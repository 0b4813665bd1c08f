/*
 * Drives the events menu after its events are over. Expired entry buttons stay hidden, while the
 * Black Friday popup still routes its taps. The unlock and evolve reward popup for ship 9 gives
 * each tier's rewards once, and only when that tier's requirement is met. The constructor opens
 * the menu and runs one frame before fetching the popup shared by the reward tests.
 */
using UnityEngine;
using StandIn;
using Xunit;

public class EventPopupTests : GameTest
{
    private readonly PopupUnlockEvolveReward popup;

    public EventPopupTests()
    {
        Menu.Events();
        Host.Frame(0.02f);
        popup = Find<PopupUnlockEvolveReward>("PopupUnlockEvolveReward");
    }

    [Fact]
    public void WinterRewardButtonHidesOnceTheEventIsOver()
    {
        Assert.False(Shown("ButtonWinterReward"));
        Assert.False(Shown("WinterInside"));
    }

    [Fact]
    public void BlackFridayEntryHidesAfterTheEventWhileItsTapsStillWork()
    {
        PopupBlackFriday blackFriday = Find<PopupBlackFriday>("PopupBlackFriday");
        Assert.False(Shown("BtnBlackFriday"));
        Assert.Equal("Collect cards to unlock StarBomb", Text("BlackFridayCard"));
        // ShowPopup opens BlackFridayInvi, and each button then closes it: Buy opens the shop on
        // its combo event, Chest opens the lucky box, and Back only closes.
        blackFriday.ShowPopup();
        Assert.True(Shown("BlackFridayInvi"));
        blackFriday.OnClickBtnBuy();
        Assert.True(Shown("ShopWindow"));
        Assert.True(Shown("ComboEvent"));
        Assert.False(Shown("BlackFridayInvi"));
        blackFriday.ShowPopup();
        blackFriday.OnClickBtnChest();
        Assert.True(Shown("LuckyBoxInvi"));
        Assert.False(Shown("BlackFridayInvi"));
        blackFriday.ShowPopup();
        blackFriday.OnClickBtnBack();
        Assert.False(Shown("BlackFridayInvi"));
    }

    [Fact]
    public void UnlockRewardIsClaimedOnceAndTheExpiredPopupClosesItself()
    {
        popup.gameObject.SendMessage("Start");
        Assert.Equal("Rank SS rewards", Text("TitleSS"));
        // Once ship 9 is unlocked, enabling the expired popup deactivates it at once, but its
        // labels and glows have still been refreshed.
        Save("SpaceShipIsUnlocked9", 1);
        popup.gameObject.SetActive(true);
        Assert.False(popup.gameObject.activeSelf);
        Assert.Equal("Unlock and evolve Ice Shard to claim rewards", Text("UnlockEvolveText"));
        Assert.Equal("Claim", Text("Claim1"));
        Assert.True(Shown("Glow1"));
        // The unlock claim pays 100 gems and 30000 coins into slots 1 and 2 and greys out its
        // button. A second claim pays nothing and only shows a toast.
        popup.OnClickBtnUnlockClaim();
        Assert.Equal(100, CacheGame.GetTotalGem());
        Assert.Equal(30000, CacheGame.GetTotalCoin());
        Assert.Equal("Gem", Sprite("Slot1Icon"));
        Assert.Equal("30000", Text("Slot2Amount"));
        Assert.False(Shown("Slot3"));
        Assert.Equal("Claimed", Text("Claim1"));
        Assert.Equal("btn_daily_grey", Sprite("ClaimButton1"));
        Assert.False(Shown("Glow1"));
        popup.OnClickBtnUnlockClaim();
        Assert.Equal("You have already claimed this reward", Text("ToastText"));
        Assert.Equal(100, CacheGame.GetTotalGem());
        // Play switches the game mode to Events and opens the event popup.
        popup.OnClickBtnPlay();
        Assert.Equal(GameContext.ModeGamePlay.Events, GameContext.modeGamePlay);
        Assert.True(Shown("PopupEvent"));
    }

    [Theory]
    [InlineData("OnClickBtnEvolveSClaim", 4, 200, 1, 70000, 2, 0)]
    [InlineData("OnClickBtnEvolveSSClaim", 5, 500, 3, 150000, 1, 20)]
    [InlineData("OnClickBtnEvolveSSSClaim", 6, 1000, 3, 300000, 1, 40)]
    public void EvolveRewardNeedsItsRankThenGivesItsGiftsInTheirSlots(string claim, int rank, int gems, int gemSlot, int coins, int coinSlot, int droneCards)
    {
        // One rank short is refused and no gems are given. The tier's claim label is rank minus 2,
        // so S at rank 4 uses Claim2, SS uses Claim3 and SSS uses Claim4; Claim1 belongs to the
        // unlock reward.
        Save("SpaceShipRank9", rank - 1);
        popup.gameObject.SendMessage(claim);
        Assert.Equal("Please complete the requirement first", Text("ToastText"));
        Assert.Equal(0, CacheGame.GetTotalGem());
        Save("SpaceShipRank9", rank);
        popup.gameObject.SendMessage(claim);
        Assert.Equal(gems, CacheGame.GetTotalGem());
        Assert.Equal(coins, CacheGame.GetTotalCoin());
        Assert.Equal(droneCards, PlayerPrefs.GetInt("ItemDroneGeneralCard"));
        Assert.Equal(gems.ToString(), Text("Slot" + gemSlot + "Amount"));
        Assert.Equal(coins.ToString(), Text("Slot" + coinSlot + "Amount"));
        // Slot 3 is shown only for the tiers that also give drone cards.
        Assert.Equal(droneCards > 0, Shown("Slot3"));
        Assert.Equal("Claimed", Text("Claim" + (rank - 2)));
    }

    [Fact]
    public void GlowsShowTheRewardsThatCanBeClaimedNow()
    {
        // Rank 5 reaches the SS tier but not SSS. Tier 2 is already claimed and the ship is not
        // unlocked, so only Glow3 lights.
        Save("SpaceShipRank9", 5);
        Save("WinterRewardClaimed2", 1);
        popup.gameObject.SetActive(true);
        Assert.Equal(new[] { false, false, true, false }, new[] { Shown("Glow1"), Shown("Glow2"), Shown("Glow3"), Shown("Glow4") });
        Assert.Equal("Claimed", Text("Claim2"));
        Assert.Equal("Claim", Text("Claim3"));
    }
}
