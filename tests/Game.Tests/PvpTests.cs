/*
 * Checks the PvP menu. It covers live-score messages from the server reaching MessageDispatcher
 * listeners, the gates on the ranking button, the test coin button, medal titles and language flag
 * codes. The constructor opens the PvP menu and runs one frame.
 */
using System.Collections.Generic;
using com.ootii.Messages;
using Mp.Pvp;
using StandIn;
using Xunit;

public class PvpTests : GameTest
{
    public PvpTests()
    {
        Menu.Pvp();
        Host.Frame(0.02f);
    }

    [Fact]
    public void LiveScoreRoomListFromTheServerReachesItsListeners()
    {
        List<Message> received = new List<Message>();
        MessageDispatcher.AddListener("LoadListRoom", received.Add);
        // A list message reaches LoadListRoom listeners with recipient list, and type 1 decodes as
        // TYPE_MEGA. The later leave message does not reach this listener.
        PvpServer.Send("live_score_list", "{\"type\":1,\"rooms\":[{},{}]}");
        Assert.Equal("list", Assert.Single(received).Recipient);
        SCLiveScoreList list = (SCLiveScoreList)received[0].Data;
        Assert.Equal(SCLiveScoreList.TYPE_MEGA, list.type);
        Assert.Equal(2, list.rooms.Count);
        PvpServer.Send("live_score_leave", "{\"type\":0}");
        Assert.Single(received);
    }

    [Fact]
    public void RankingOpensOnlyPastTheLevelGateOnlineRegisteredAndAllowed()
    {
        UIButtonRenvomex buttons = Find<UIButtonRenvomex>("MenuButtons");
        // The level gate is strict: at exactly RequireLevelPlayerInfo the button only shows a
        // toast.
        Save("MaxLevelNormal", CachePvp.RequireLevelPlayerInfo);
        buttons.ButtonRanking();
        Assert.Equal("Unlocks after level 5", Text("ToastText"));
        Host.Run(1f);
        Save("MaxLevelNormal", CachePvp.RequireLevelPlayerInfo + 1);
        // When disconnected, the button shows a connection toast that closes between 1.7 and 1.9
        // s, and no ranking click is logged.
        PvpServer.Disconnect();
        buttons.ButtonRanking();
        Assert.Equal("Cannot connect to the server", Text("ToastText"));
        Host.Run(1.7f);
        Assert.True(Shown("Toast"));
        Host.Run(0.2f);
        Assert.False(Shown("Toast"));
        Assert.DoesNotContain("Analytics click_button button=Ranking", Host.Log);
        // After reconnecting, a player with no PvP name gets the register popup, and the click is
        // logged.
        Build.Add<OSNet.NetManager>(Build.Find("Pvp"), "Reconnected");
        buttons.ButtonRanking();
        Assert.True(Shown("RegisterPopup"));
        Assert.Contains("Analytics click_button button=Ranking", Host.Log);
        Save("PvpName", "Ace");
        Host.Log.Clear();
        // A config that forbids ranking and marks it under maintenance shows the force-update
        // popup and notice instead, with no click logged. Sending canRank true opens the ranking
        // popup.
        PvpServer.Send("version_config", "{\"canRank\":false,\"isMaintainRank\":true}");
        buttons.ButtonRanking();
        Assert.True(Shown("ForceUpdatePopup") && Shown("MaintainNotice"));
        Assert.False(Shown("RankingPopup"));
        Assert.DoesNotContain("Analytics click_button button=Ranking", Host.Log);
        PvpServer.Send("version_config", "{\"canRank\":true}");
        buttons.ButtonRanking();
        Assert.True(Shown("RankingPopup"));
        Assert.Contains("Analytics click_button button=Ranking", Host.Log);
    }

    [Fact]
    public void TestCoinButtonSetsTheCoinsToTwoMillion()
    {
        // The button sets the coins to 2000000 rather than adding to the starting 5.
        Save("TotalCoin", 5);
        Find<UIButtonRenvomex>("MenuButtons").ButtonAddCoin();
        Assert.Equal(2000000, CacheGame.GetTotalCoin());
    }

    [Theory]
    [InlineData(1, "Bronze")]
    [InlineData(2, "Silver")]
    [InlineData(3, "Gold")]
    [InlineData(4, "Platinum")]
    [InlineData(5, "Diamond")]
    [InlineData(6, "Master")]
    [InlineData(7, "Challenger")]
    [InlineData(8, "Legend")]
    [InlineData(0, "unknown")]
    [InlineData(9, "unknown")]
    public void MedalTitleNamesRanksOneToEight(int rank, string title)
    {
        // Ranks 1 to 8 have names, and 0 and 9 give unknown.
        Assert.Equal(title, ((MedalRankTitle)rank).ToString());
    }

    [Theory]
    [InlineData("Chinese (Simplified)", "cn")]
    [InlineData("English", "gb-eng")]
    [InlineData("Japanese", "jp")]
    [InlineData("Korean", "kr")]
    [InlineData("Vietnamese", "vn")]
    [InlineData("French", "fr")]
    public void FlagCodeIsFixedForFiveLanguagesElseTheLanguageCode(string language, string code)
    {
        // Chinese, English, Japanese, Korean and Vietnamese have fixed codes, while French gets
        // its own language code.
        Assert.Equal(code, SpriteNameConst.GetLanguageFlagCode(language));
    }
}
