/*
 * Builds the menu-side UI. Group loads the Home scene and builds a shared Home root once. That
 * root holds the coin and gem panel, a five-slot reward popup, the shop, the toast and quest
 * popups, PopupManagerDortalor, the IAP callbacks, the plane show and a HomeScene with its UIRoot
 * and lucky box. After that, Group returns a fresh inactive child of UIRoot for each section. Each
 * public method fills its section through chained Set and Edit calls that name fields as strings,
 * and activates the section last. Events also registers its unlock-evolve popup with the shared
 * PopupManagerDortalor.
 */
using System.Collections.Generic;
using GameSDK.CrossPromotion;
using GameSDK.CrossPromotion.Demo;
using OSNet;
using SgkCore;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Menu
{
    private static GameObject Group(string name)
    {
        // The Home root's presence marks that the shared menu has been built, so the scene load
        // and the build happen only on the first call.
        if (Build.Find("Home") == null)
        {
            SceneManager.LoadScene("Home");
            GameObject root = Build.Root("Home");
            Build.Add<PanelCoinGem>(root, "PanelCoinGem").Set("lCoin", Build.Add<UILabel>(root, "Coins")).Set("lGem", Build.Add<UILabel>(root, "Gems"));
            GameObject reward = Build.Obj(root, "PopupItemReward", active: false);
            // Creates Slot1 to Slot5, each with an icon sprite named like Slot1Icon and an amount
            // label named like Slot1Amount.
            GameObject[] slots = new GameObject[5];
            for (int i = 0; i < slots.Length; i++)
            {
                slots[i] = Build.Obj(reward, "Slot" + (i + 1));
                Build.Add<UISprite>(slots[i], "Slot" + (i + 1) + "Icon");
                Build.Add<UILabel>(slots[i], "Slot" + (i + 1) + "Amount");
            }
            reward.AddComponent<PopupItemReward>().Set("slots", slots);
            PopupShop shop = Build.Add<PopupShop>(root, "Shop");
            // The hidden ShopWindow, not the Shop object itself, is what PopupManagerDortalor
            // receives as popupShop below. The combo-event panel sits inside it.
            GameObject window = Build.Obj(shop, "ShopWindow", active: false);
            shop.popupQuestOpenIAP = Build.Obj(shop, "ShopQuestOpenIAP", active: false);
            shop.Set("panelComboEvent", Build.Obj(window, "ComboEvent", active: false));
            GameObject toast = Build.Obj(root, "Toast", active: false);
            GameObject quest = Build.Obj(root, "QuestOpenIAP", active: false);
            // Every popup handed to the manager is created inactive, and the toast and quest
            // popups carry their own text labels.
            Build.Add<PopupManagerDortalor>(root, "PopupManagerDortalor")
                .Set("popupItemReward", reward).Set("toast", toast).Set("lToast", Build.Add<UILabel>(toast, "ToastText"))
                .Set("popupQuestOpenIAP", quest).Set("lQuestResource", Build.Add<UILabel>(quest, "QuestResource"))
                .Set("popupShop", window).Set("popupEvent", Build.Obj(root, "PopupEvent", active: false));
            Build.Add<IAPCallbackManager>(root, "IAPCallbackManager");
            Build.Add<ChangePlaneShow>(root, "PlaneShow").Set("sPlane", Build.Add<UISprite>(root, "PlaneShowSprite"));
            HomeScene home = Build.Add<HomeScene>(root, "HomeScene");
            home.sceneLoaderMainIns = Build.Add<SceneLoaderMain>(root, "SceneLoader");
            home.uiRoot = Build.Obj(root, "UIRoot");
            // The same hidden LuckyBoxInvi object is assigned both to HomeScene and to the lucky
            // box popup.
            PopupLuckyBox luckyBox = Build.Add<PopupLuckyBox>(home.uiRoot, "PopupLuckyBox");
            home.popupLuckyBox_Invi = Build.Obj(luckyBox, "LuckyBoxInvi", active: false);
            luckyBox.Set("popupInvi", home.popupLuckyBox_Invi);
            root.SetActive(true);
        }
        // The new section is always inactive. Callers activate it once it is wired. The name
        // passed in becomes the section's object name.
        return Build.Obj(Build.Find("UIRoot"), name, active: false);
    }

    public static void Events()
    {
        // Adds the winter reward button, the Black Friday popup and a hidden unlock-evolve popup.
        GameObject root = Group("EventPopups");
        ButtonWinterReward winter = Build.Add<ButtonWinterReward>(root, "ButtonWinterReward");
        winter.Set("lCountdown", Build.Add<UILabel>(winter, "WinterCountdown")).Set("insideObjects", Build.Obj(winter, "WinterInside", active: false));
        PopupBlackFriday blackFriday = Build.Add<PopupBlackFriday>(root, "PopupBlackFriday");
        blackFriday.Set("lUnlockCard", Build.Add<UILabel>(blackFriday, "BlackFridayCard")).Set("lCountDown", Build.Add<UILabel>(blackFriday, "BlackFridayCountdown"))
            .Set("btnBlackFriday", Build.Obj(blackFriday, "BtnBlackFriday")).Set("popupBlackFridayInvi", Build.Obj(blackFriday, "BlackFridayInvi", active: false));
        PopupUnlockEvolveReward unlockEvolve = Build.Add<PopupUnlockEvolveReward>(root, "PopupUnlockEvolveReward", active: false);
        // Many creates Claim1 to Claim4 and ClaimButton1 to ClaimButton4. The four glow objects
        // are listed by hand.
        unlockEvolve.Set("lTitleS", Build.Add<UILabel>(unlockEvolve, "TitleS")).Set("lTitleSS", Build.Add<UILabel>(unlockEvolve, "TitleSS")).Set("lTitleSSS", Build.Add<UILabel>(unlockEvolve, "TitleSSS"))
            .Set("lClaims", Build.Many<UILabel>(unlockEvolve, "Claim", 4)).Set("sBGButtons", Build.Many<UISprite>(unlockEvolve, "ClaimButton", 4))
            .Set("sGlows", new[] { Build.Obj(unlockEvolve, "Glow1"), Build.Obj(unlockEvolve, "Glow2"), Build.Obj(unlockEvolve, "Glow3"), Build.Obj(unlockEvolve, "Glow4") })
            .Set("lCountdown", Build.Add<UILabel>(unlockEvolve, "UnlockEvolveCountdown")).Set("lUnlockEvolve", Build.Add<UILabel>(unlockEvolve, "UnlockEvolveText"));
        // The popup manager built by Group is found by name and given the unlock-evolve popup
        // created above.
        Build.Find<PopupManagerDortalor>("PopupManagerDortalor").Set("popupUnlockEvolve", unlockEvolve.gameObject);
        root.SetActive(true);
    }

    public static void EventShop()
    {
        // Builds candy purchase rows, dollar packs, a gem exchange, three reward boxes and three
        // missions.
        GameObject root = Group("EventShop");
        // For example, this row sells 10 candy for 1000 gold. The next rows sell 20 candy for 10
        // gems and 100 candy for 5 dollars.
        Row(root, "BuyCandyGold", BuyType.Gold, 1000, 10);
        Row(root, "BuyCandyGem", BuyType.Gem, 10, 20);
        Row(root, "BuyCandyDollar", BuyType.Dollar, 5, 100);
        Pack(root, "CandyPack5", BuyEventItemByDollar.InappDollarPack.Dollar_5, 500);
        Pack(root, "CandyPack10", BuyEventItemByDollar.InappDollarPack.Dollar_10, 1200);
        ExchangeRewardByEventItem exchange = Build.Add<ExchangeRewardByEventItem>(root, "ExchangeGems");
        // The exchange gives 50 gems for 100 event items. Each Edit runs its field's change
        // callback, if one is declared.
        exchange.Set("lRewardAmount", Build.Add<UILabel>(exchange, "ExchangeReward")).Set("lEventItemAmount", Build.Add<UILabel>(exchange, "ExchangeCost"))
            .Set("rewardType", GameContext.TypeItemInPopupItemReward.Gem).Edit("rewardAmount", 50).Edit("eventItemAmount", 100);
        PanelRewardsInfoEvent info = Build.Add<PanelRewardsInfoEvent>(root, "RewardsInfo");
        GameObject infoPanel = Build.Obj(info, "RewardsInfoPanel", active: false);
        info.Set("panel", infoPanel).Set("lRewards", Build.Many<UILabel>(infoPanel.transform, "RewardInfo", 3));
        PanelBoxExchangeEvent boxes = Build.Add<PanelBoxExchangeEvent>(root, "BoxExchange").Set("panelRewardsInfoEvent", info);
        // The box price is 1000 + 500 * i, so box 1 costs 1500, box 2 costs 2000 and box 3 costs
        // 2500. The label fields are named lBox1Des, lBox1Price and so on.
        for (int i = 1; i <= 3; i++)
        {
            boxes.Set("lBox" + i + "Des", Build.Add<UILabel>(boxes, "Box" + i + "Des")).Set("lBox" + i + "Price", Build.Add<UILabel>(boxes, "Box" + i + "Price")).Edit("box" + i + "Price", 1000 + 500 * i);
        }
        // Creates Mission1 to Mission3. Each gets a progress label and a bar named after it, such
        // as Mission1Progress and Mission1Bar.
        ElementMissionProgress[] missions = Build.Many<ElementMissionProgress>(root.transform, "Mission", 3);
        foreach (ElementMissionProgress mission in missions)
        {
            mission.Set("lProgress", Build.Add<UILabel>(mission, mission.name + "Progress")).Set("progressBar", Build.Obj(mission, mission.name + "Bar"));
        }
        Build.Add<PanelMissionsEvent>(root, "Missions").Set("elementMissions", missions);
        root.SetActive(true);
    }

    /// <summary>
    /// Creates a candy purchase row. Its icon sprites and labels are named from the row name. The
    /// four Edit calls run in order, so any change callbacks fire in that order too.
    /// </summary>
    private static void Row(GameObject root, string name, BuyType buyType, int cost, int amount)
    {
        BuyEventItem row = Build.Add<BuyEventItem>(root, name);
        row.Set("sIconTargetItem", Build.Add<UISprite>(row, name + "Icon")).Set("sIconBuyResource", Build.Add<UISprite>(row, name + "Resource"))
            .Set("lItemAmount", Build.Add<UILabel>(row, name + "Amount")).Set("lResourceRequire", Build.Add<UILabel>(row, name + "Price"))
            .Edit("targetItemType", ItemInfoEnumType.Candy).Edit("targetItemAmount", amount).Edit("buyType", buyType).Edit("buyResourceRequire", cost);
    }

    /// <summary>
    /// Creates a dollar-pack row. It sets the event item to XMas_2018 and, through Edit, the in-app
    /// pack and the candy amount.
    /// </summary>
    private static void Pack(GameObject root, string name, BuyEventItemByDollar.InappDollarPack pack, int amount)
    {
        BuyEventItemByDollar row = Build.Add<BuyEventItemByDollar>(root, name);
        row.Set("lItemAmount", Build.Add<UILabel>(row, name + "Amount")).Set("lVip", Build.Add<UILabel>(row, name + "Vip")).Set("lPrice", Build.Add<UILabel>(row, name + "Price"))
            .Set("eventItem", EventItemType.XMas_2018).Edit("inappDollarPack", pack).Edit("targetItemAmount", amount);
    }

    /// <summary>
    /// Builds the plane selection panel, the Christmas plane popup, two tooltips and the skill
    /// panel.
    /// </summary>
    public static void Ships()
    {
        GameObject root = Group("Ships");
        PanelSpaceShip panel = Build.Add<PanelSpaceShip>(root, "PanelSpaceShip");
        panel.scrollViewPlane = Build.Add<UIScrollView>(panel, "ScrollView");
        panel.listBtnBuy = new List<GameObject>();
        panel.listBtnSelect = new List<GameObject>();
        panel.listBtnTry = new List<GameObject>();
        panel.listBgBtnSelect = new List<UISprite>();
        panel.listLabelBtnSelect = new List<UILabel>();
        panel.listItemPlane = new List<Transform>();
        // All five items get a select sprite and a label, so listItemPlane, listBgBtnSelect and
        // listLabelBtnSelect each hold five entries. Only planes 2 to 5 get buy, try and select
        // entries, so in those shorter lists index 0 is plane 2.
        for (int i = 1; i <= 5; i++)
        {
            Transform item = Build.Add<UISprite>(panel.scrollViewPlane, "ItemPlane" + i).transform;
            panel.listItemPlane.Add(item);
            UISprite select = Build.Add<UISprite>(item, "BtnSelect" + i);
            panel.listBgBtnSelect.Add(select);
            panel.listLabelBtnSelect.Add(Build.Add<UILabel>(select, "LabelSelect" + i));
            if (i > 1)
            {
                panel.listBtnSelect.Add(select.gameObject);
                panel.listBtnBuy.Add(Build.Obj(item, "BtnBuy" + i));
                panel.listBtnTry.Add(Build.Obj(item, "BtnTry" + i));
            }
        }
        panel.objToolTip = ToolTip(root, "ToolTip");
        panel.lPrice_Plane3 = Build.Add<UILabel>(panel, "PricePlane3");
        panel.lPrice_Plane5Noel = Build.Add<UILabel>(panel, "PricePlane5");
        PopupPlaneXmas xmas = Build.Add<PopupPlaneXmas>(root, "PopupPlaneXmas");
        // Planes 4 and 5 each get purchased, buy and try buttons placed under their item
        // transforms.
        xmas.itemPlane4 = Build.Obj(xmas, "XmasItemPlane4").transform;
        xmas.itemPlane5 = Build.Obj(xmas, "XmasItemPlane5").transform;
        xmas.btnPurchasedPlane4 = Build.Obj(xmas.itemPlane4, "XmasPurchased4");
        xmas.btnBuyPlane4 = Build.Obj(xmas.itemPlane4, "XmasBuy4");
        xmas.btnTryPlane4 = Build.Obj(xmas.itemPlane4, "XmasTry4");
        xmas.btnPurchasedPlane5 = Build.Obj(xmas.itemPlane5, "XmasPurchased5");
        xmas.btnBuyPlane5 = Build.Obj(xmas.itemPlane5, "XmasBuy5");
        xmas.btnTryPlane5 = Build.Obj(xmas.itemPlane5, "XmasTry5");
        xmas.objToolTip = ToolTip(root, "XmasToolTip");
        xmas.lPrice_Plane5Noel = Build.Add<UILabel>(xmas, "XmasPricePlane5");
        PanelSkillUIManager skills = Build.Add<PanelSkillUIManager>(root, "PanelSkill");
        GameObject info = Build.Obj(skills, "SkillInfo", active: false);
        // Skill1 to Skill6 are assigned in order to ranks C, B, A, S, SS and SSS, and also passed
        // as the whole skillSprites array. Their masks are Mask1 to Mask6.
        UISprite[] sprites = Build.Many<UISprite>(skills, "Skill", 6);
        skills.Set("sRankC", sprites[0]).Set("sRankB", sprites[1]).Set("sRankA", sprites[2]).Set("sRankS", sprites[3]).Set("sRankSS", sprites[4]).Set("sRankSSS", sprites[5])
            .Set("skillSprites", sprites).Set("skillMasks", Build.Many<UISprite>(skills, "Mask", 6)).Set("panelSkillInfo", info)
            .Set("sActiveIcon", Build.Add<UISprite>(info, "ActiveIcon")).Set("circleAround", Build.Obj(info, "Circle"))
            .Set("lSkillName", Build.Add<UILabel>(info, "SkillName")).Set("lRankInfo", Build.Add<UILabel>(info, "SkillRank")).Set("lDes", Build.Add<UILabel>(info, "SkillDes"));
        Build.Add<UISprite>(skills, "WingIcon");
        root.SetActive(true);
    }

    /// <summary>
    /// Creates a hidden ToolTipShop with a text label named from the tooltip, and returns its
    /// GameObject for the callers' objToolTip fields.
    /// </summary>
    private static GameObject ToolTip(GameObject root, string name)
    {
        ToolTipShop toolTip = Build.Add<ToolTipShop>(root, name, active: false);
        toolTip.Set("lText", Build.Add<UILabel>(toolTip, name + "Text"));
        return toolTip.gameObject;
    }

    public static void Pvp()
    {
        // Adds the network manager and a PopupManager with hidden register, force-update and
        // ranking popups. The maintenance notice is a child of the force-update popup.
        GameObject root = Group("Pvp");
        Build.Add<NetManager>(root, "NetManager");
        GameObject forceUpdate = Build.Obj(root, "ForceUpdatePopup", active: false);
        Build.Add<PopupManager>(root, "PopupManager").Set("popupRegister", Build.Obj(root, "RegisterPopup", active: false)).Set("popupForceUpdate", forceUpdate)
            .Set("maintainNotice", Build.Obj(forceUpdate, "MaintainNotice")).Set("popupRanking", Build.Obj(root, "RankingPopup", active: false));
        Build.Add<UIButtonRenvomex>(root, "MenuButtons");
        root.SetActive(true);
    }

    public static void Promotion()
    {
        // The server's app lists are filled before the section is built.
        PromotionServer.IconApps.Add("com.example.racer");
        PromotionServer.IconApps.Add("com.example.farm");
        PromotionServer.FullscreenApps.Add("com.example.puzzle");
        GameObject root = Group("Promotion");
        // Each platform gets one icon item and one fullscreen item. Android uses package-style ids
        // and iOS uses numeric ids.
        StaticItem items = Build.Add<StaticItem>(root, "StaticItem");
        items.AndroidIcon = new List<ItemElement> { Element("com.example.blast") };
        items.IosIcon = new List<ItemElement> { Element("1000001") };
        items.AndroidFullscreen = new List<ItemElement> { Element("com.example.golf") };
        items.IosFullscreen = new List<ItemElement> { Element("1000002") };
        Build.Add<AppData>(root, "AppData");
        ShowCrossPromotion icon = Build.Add<ShowCrossPromotion>(root, "CrossPromotion");
        icon.iconBtnObj = Build.Obj(icon, "PromotionIcon");
        icon.iconSprite = icon.iconBtnObj.AddComponent<UI2DSprite>();
        ShowFullscreen fullscreen = Build.Add<ShowFullscreen>(root, "Fullscreen");
        fullscreen.fullscreenBackground = Build.Button(fullscreen, "FullscreenBackground");
        fullscreen.closeButton = Build.Button(fullscreen, "CloseButton");
        ShowIcon icons = Build.Add<ShowIcon>(root, "Icons");
        // The three icon buttons each have an Image, added by Build.Button.
        icons.iconButton = new[] { Build.Button(icons, "AppIcon1"), Build.Button(icons, "AppIcon2"), Build.Button(icons, "AppIcon3") };
        root.SetActive(true);
    }

    /// <summary>
    /// The id doubles as the item name, and the sprite is named with "_static.png" appended to the
    /// id.
    /// </summary>
    private static ItemElement Element(string id)
    {
        return new ItemElement { id = id, name = id, image = new Sprite { name = id + "_static.png" } };
    }
}
