/*
 * Drives the ship selection panel, the holiday ship popup and the skill panel through their button
 * handlers. Each test then checks the saved values, visible objects, labels, sprites, row
 * positions and log lines that result. Every test starts from the state the constructor leaves:
 * the ships menu opened, one frame advanced and the panel found. Tests seed saved values with Save
 * before calling a handler, and where timing matters they advance time with Host.Run before
 * reading a toast or tapping again.
 */
using System;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ShipTests : GameTest
{
    /// <summary>
    /// Shared by every test and set once in the constructor, so tests call its handlers without
    /// opening the menu themselves.
    /// </summary>
    private readonly PanelSpaceShip panel;

    public ShipTests()
    {
        Menu.Ships();
        // The panel is looked up only after one 0.02-second frame has run on the opened menu.
        Host.Frame(0.02f);
        panel = Find<PanelSpaceShip>("PanelSpaceShip");
    }

    /// <summary>
    /// Returns the local y of ItemPlane1 to ItemPlane5 in ship order, so index 0 is ship 1; rows
    /// sit 321 units apart with the top row at 0, which lets tests read the display order.
    /// </summary>
    private static float[] Rows()
    {
        return Enumerable.Range(1, 5).Select(i => Build.Find("ItemPlane" + i).transform.localPosition.y).ToArray();
    }

    [Fact]
    public void ShipPanelShowsButtonsByOwnershipWithTheSelectedShipFirst()
    {
        Save("SpaceShipIsUnlocked3", 1);
        panel.ShowDataStart();
        Assert.True(Shown("BtnBuy2") && Shown("BtnTry2") && !Shown("BtnSelect2"));
        Assert.True(!Shown("BtnBuy3") && !Shown("BtnTry3") && Shown("BtnSelect3"));
        Assert.False(Shown("ItemPlane4") || Shown("ItemPlane5"));
        Assert.Equal("Selected", Text("LabelSelect1"));
        Assert.Equal("btn_equiped", Sprite("BtnSelect1"));
        Assert.Equal("Select", Text("LabelSelect3"));
        // With ship 1 selected, ships 1, 2 and 3 fill rows 0, -321 and -642 in order.
        Assert.Equal(new[] { 0f, -321, -642 }, Rows().Take(3));
        panel.Btn_SelectPlanet3();
        Assert.Equal("Selected", Text("LabelSelect3"));
        Assert.Equal("BG_item_glosbe", Sprite("ItemPlane3"));
        Assert.Equal("Plane3", Sprite("PlaneShowSprite"));
    }

    [Fact]
    public void HolidayShipsOwnedComeAfterTheSelectedOneThenShipsOneToThree()
    {
        Save("SpaceShipIsUnlocked4", 1);
        Save("SpaceShipIsUnlocked5", 1);
        Save("SpaceShipUserSelected", 5);
        panel.ShowDataStart();
        // Ship 5 is selected, so it takes the top row at 0 and owned ship 4 follows at -321. Ships
        // 1, 2 and 3 then sit at -642, -963 and -1284.
        Assert.Equal(new[] { -642f, -963, -1284, -321, 0 }, Rows());
    }

    [Fact]
    public void ShipIsBoughtForItsCoinsOrTheShopPromptOpens()
    {
        // Exactly 10000 coins are seeded and the balance after buying ship 2 is 0, so that ship
        // costs all of it.
        Save("TotalCoin", 10000);
        panel.Btn_BuyPlanet2();
        Assert.Equal(0, CacheGame.GetTotalCoin());
        Assert.Equal(1, CacheGame.GetSpaceShipIsUnlocked(2));
        Assert.Equal(1, PlayerPrefs.GetInt("PurchasedStarterPack"));
        Assert.Equal("Selected", Text("LabelSelect2"));
        Assert.False(Shown("BtnBuy2"));
        Assert.Contains("Analytics Upgrade ClickUpgrade=Planet2_SkyWraith", Host.Log);
        Host.Run(0.6f);
        Assert.Equal("Sky Wraith unlocked!", Text("ToastText"));
        // With the coins spent, buying ship 4 opens the shop prompt instead and leaves the ship
        // locked.
        panel.Btn_BuyPlanet4Noel();
        Assert.True(Shown("ShopQuestOpenIAP"));
        Assert.Equal(0, CacheGame.GetSpaceShipIsUnlocked(4));
    }

    [Fact]
    public void TryingAShipLoadsTheTrialLevelAfterAnAd()
    {
        // No coins or store payment are set up. The trial needs neither, and it records ship 4 in
        // SpaceShipUserTry before switching to the LevelTryPlane scene.
        panel.Btn_TryPlanet4Noel();
        Assert.Equal(0, CacheGame.GetCurrentLevel());
        Assert.Equal(4, PlayerPrefs.GetInt("SpaceShipUserTry"));
        Assert.Contains("Ads interstitial shown", Host.Log);
        Assert.Equal("LevelTryPlane", SceneManager.GetActiveScene().name);
        Assert.False(Shown("UIRoot"));
        Assert.Equal(GameContext.ModeGamePlay.TryPlane, GameContext.modeGamePlay);
    }

    [Theory]
    [InlineData("Btn_BuyPlanet3", "inapp_plane3_v2", 3, "Fury of Ares unlocked!")]
    [InlineData("Btn_BuyPlanet5Noel", "inapp_plane_noel", 5, "Radiant Star unlocked!")]
    public void StoreShipIsUnlockedOnlyWhenItsPurchaseCompletes(string button, string product, int ship, string toast)
    {
        // SendMessage calls the handler named by the test data. Store.Pays is still false here, so
        // the first attempt logs a failed purchase and unlocks nothing.
        panel.gameObject.SendMessage(button);
        Assert.Contains("The purchase of product " + product + " has failed.", Host.Log);
        Store.Pays = true;
        // Half a second is run before retrying, so the second tap lands outside the window that
        // SecondStoreTapWithinHalfASecondIsIgnored checks.
        Host.Run(0.5f);
        panel.gameObject.SendMessage(button);
        Assert.Equal(1, CacheGame.GetSpaceShipIsUnlocked(ship));
        Assert.Equal(ship, CacheGame.GetSpaceShipUserSelected());
        Assert.Equal(1, PlayerPrefs.GetInt("UsedInapp"));
        Host.Run(0.6f);
        Assert.Equal(toast, Text("ToastText"));
    }

    [Fact]
    public void SecondStoreTapWithinHalfASecondIsIgnored()
    {
        // Taps come at 0, 0.4 and 0.6 seconds. The tap at 0.4 falls within half a second of the
        // first and is dropped. The tap at 0.6 is 0.6 after the last accepted tap, so exactly two
        // Store lines are logged.
        panel.Btn_BuyPlanet3();
        Host.Run(0.4f);
        panel.Btn_BuyPlanet3();
        Host.Run(0.2f);
        panel.Btn_BuyPlanet3();
        Assert.Equal(2, Host.Log.Count(line => line.StartsWith("Store")));
    }

    [Fact]
    public void TooltipMovesUnderTheTappedShipWithItsText()
    {
        panel.Btn_IconLifeBonusPlane3();
        Transform toolTip = Build.Find("ToolTip").transform;
        Assert.True(toolTip.gameObject.activeSelf);
        Assert.Equal("ItemPlane3", toolTip.parent.name);
        // Vectors are compared through ToString, which rounds the components, so tiny float
        // differences in the position do not fail the check.
        Assert.Equal(new Vector3(0, 58).ToString(), toolTip.localPosition.ToString());
        Assert.Equal("Extra lives at the start of each level", Text("ToolTipText"));
    }

    [Fact]
    public void HolidayPopupSellsShipsFourAndFiveAndFinishesThePack()
    {
        PopupPlaneXmas xmas = Find<PopupPlaneXmas>("PopupPlaneXmas");
        Assert.True(Shown("XmasBuy4") && Shown("XmasTry4") && !Shown("XmasPurchased4"));
        // Coins pay for ship 4 while ship 5 needs a store payment, and the pack counts as finished
        // only once both are owned.
        Save("TotalCoin", 50000);
        xmas.Btn_BuyPlanet4Noel();
        Assert.True(Shown("XmasPurchased4") && !Shown("XmasBuy4"));
        Assert.Equal(0, CacheGame.GetFinishNoelPack());
        Store.Pays = true;
        xmas.Btn_BuyPlanet5Noel();
        Assert.True(Shown("XmasPurchased5"));
        Assert.Equal(1, CacheGame.GetFinishNoelPack());
        xmas.Btn_IconPowerBonusPlane5Noel();
        Assert.Equal("XmasItemPlane5", Build.Find("XmasToolTip").transform.parent.name);
        xmas.Btn_TryPlanet5Noel();
        Assert.Equal("LevelTryPlane", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SkillPanelShowsSkillsMasksAboveTheRankAndTheTappedSkill()
    {
        PanelSkillUIManager skills = Find<PanelSkillUIManager>("PanelSkill");
        // A saved rank of 3 in SpaceShipRank9 leaves the first three skill slots unmasked and
        // masks slots 4 to 6.
        Save("SpaceShipRank9", 3);
        skills.LoadSkills(AircraftTypeEnum.IceShard);
        Assert.Equal(new[] { "Skill21", "Skill2", "Skill7", "Skill22", "Skill6", "Skill8" }, Enumerable.Range(1, 6).Select(i => Sprite("Skill" + i)));
        Assert.Equal(new[] { false, false, false, true, true, true }, Enumerable.Range(1, 6).Select(i => Shown("Mask" + i)));
        skills.OnClickBtnSkillSS();
        Assert.True(Shown("SkillInfo"));
        Assert.Equal("Skill6", Sprite("ActiveIcon"));
        Assert.Equal("Mystic Power", Text("SkillName"));
        Assert.Equal("Rank SS", Text("SkillRank"));
        Assert.Equal("Mystic Power: Ice Storm lasts 4 more seconds.", Text("SkillDes"));
        skills.ClosePopup();
        Assert.False(Shown("SkillInfo"));
        // This overload also sets the sprite on the icon passed in. No wing rank is saved, so
        // every mask shows.
        skills.LoadSkills(WingTypeEnum.WingOfResolution, Find<UISprite>("WingIcon"));
        Assert.Equal("Skill29", Sprite("WingIcon"));
        Assert.All(Enumerable.Range(1, 6), i => Assert.True(Shown("Mask" + i)));
        skills.OnClickBtnSkillA();
        Assert.Equal("Upgrade Module: Skywrath Blade lasts 3 more seconds.", Text("SkillDes"));
    }

    [Fact]
    public void EveryRankDescriptionHasItsPlaceholdersFilled()
    {
        // Every rank is tried against every aircraft and the three named wings; a leftover %{ in
        // the text would mean a placeholder was not filled.
        foreach (Rank rank in Enum.GetValues<Rank>())
        {
            foreach (AircraftTypeEnum aircraft in Enum.GetValues<AircraftTypeEnum>())
            {
                Assert.DoesNotContain("%{", SkillInfoDescription.GetAircraftSkillDes(aircraft, rank));
            }
            foreach (WingTypeEnum wing in new[] { WingTypeEnum.WingOfJustice, WingTypeEnum.WingOfRedemption, WingTypeEnum.WingOfResolution })
            {
                Assert.DoesNotContain("%{", SkillInfoDescription.GetWingSkillDes(wing, rank));
            }
        }
        // Out-of-range input, such as aircraft value 4 or rank 0, gives unknown, while
        // WingTypeEnum.None gives None.
        Assert.Equal("unknown", SkillInfoDescription.GetAircraftSkillDes((AircraftTypeEnum)4, Rank.C));
        Assert.Equal("unknown", SkillInfoDescription.GetWingSkillDes(WingTypeEnum.WingOfJustice, 0));
        Assert.Equal("None", SkillInfoDescription.GetWingSkillDes(WingTypeEnum.None, Rank.C));
    }
}
