/*
 * Checks the cross-promotion menu. It covers loading the static and server app lists, and the
 * single icon, fullscreen ad and icon row that each show the promoted apps in turn and open a
 * store link when tapped. The constructor opens the promotion menu and runs one frame, which is
 * enough for both lists to load and for the SDK to report ready.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameSDK.CrossPromotion;
using GameSDK.CrossPromotion.Demo;
using StandIn;
using UnityEngine;
using Xunit;

public class CrossPromotionTests : GameTest
{
    public CrossPromotionTests()
    {
        Menu.Promotion();
        Host.Frame(0.02f);
    }

    /// <summary>
    /// Runs the tap and returns only the OpenURL log lines it added, joined with semicolons, so
    /// lines logged earlier can never match.
    /// </summary>
    private static string OpenedBy(Action tap)
    {
        int before = Host.Log.Count;
        tap();
        return string.Join(";", Host.Log.Skip(before).Where(line => line.StartsWith("OpenURL")));
    }

    [Fact]
    public void RunLoadsTheStaticThenTheServerListsAndBecomesReady()
    {
        // Both list loads log a success at 0.02 s before the ready flag is reported. The static
        // entry comes first in each list, followed by the server items.
        Assert.Equal(new[] { "Success Time: 0.02", "Success Time: 0.02", "Ready = True" }, Host.Log.Where(line => line.StartsWith("Success") || line.StartsWith("Ready")));
        Assert.True(CrossPromotion.isReady);
        Assert.Equal(new[] { "1000001_static.png", "com.example.racer_icon.png", "com.example.farm_icon.png" }, AppData.Instance.iconItems.Select(i => i.image.name));
        Assert.Equal(new[] { "1000002_static.png", "com.example.puzzle_fullscreen.png" }, AppData.Instance.fullscreenItems.Select(i => i.image.name));
        // The first icon item is the static app, so its action opens the store link built from
        // that app's id.
        Assert.Equal("OpenURL itms-apps://itunes.apple.com/app/id1000001", OpenedBy(() => AppData.Instance.iconItems[0].btnAction()));
    }

    [Fact]
    public void IconShowsEachPromotedAppInTurnAndOpensIt()
    {
        ShowCrossPromotion icon = Find<ShowCrossPromotion>("CrossPromotion");
        List<string> shown = new List<string>();
        for (int i = 0; i < 4; i++)
        {
            Assert.True(Shown("PromotionIcon"));
            string sprite = Find<UI2DSprite>("PromotionIcon").sprite2D.name;
            shown.Add(sprite);
            // The part of the sprite name before the first underscore is the app id, and the link
            // opened by the button must contain it.
            Assert.Contains(sprite.Split('_')[0], OpenedBy(icon.CrossPromotionBtn));
            // 5.02 s is just past one rotation period, so each pass shows the next app. With three
            // apps the fourth pass wraps round to the first.
            Host.Run(5.02f);
        }
        Assert.Equal(3, shown.Take(3).Distinct().Count());
        Assert.Equal(shown[0], shown[3]);
    }

    [Fact]
    public void IconStaysHiddenWithoutAppsUntilOneArrives()
    {
        // With the icon list empty, the icon stays hidden through a full rotation. An item added
        // later is shown after a single frame.
        AppData.Instance.iconItems.Clear();
        Host.Run(6f);
        Assert.False(Shown("PromotionIcon"));
        AppData.Instance.iconItems.Add(new ItemContainer { image = new Sprite { name = "late" }, btnAction = () => Application.OpenURL("late") });
        Host.Frame(0.02f);
        Assert.True(Shown("PromotionIcon"));
        Assert.Equal("late", Find<UI2DSprite>("PromotionIcon").sprite2D.name);
    }

    [Fact]
    public void FullscreenShowsAppsInTurnUntilClosedForGood()
    {
        ShowFullscreen fullscreen = Find<ShowFullscreen>("Fullscreen");
        string first = fullscreen.fullscreenBackground.image.sprite.name;
        // Tapping the background opens the link of the app it is currently showing.
        Assert.Contains(first.Split('_')[0], OpenedBy(fullscreen.fullscreenBackground.onClick.Invoke));
        Host.Run(5.02f);
        Assert.NotEqual(first, fullscreen.fullscreenBackground.image.sprite.name);
        // After closing, 11 s (more than two rotation periods) pass without the fullscreen or its
        // close button coming back.
        fullscreen.closeButton.onClick.Invoke();
        Host.Run(11f);
        Assert.False(Shown("FullscreenBackground") || Shown("CloseButton"));
    }

    [Fact]
    public void IconButtonsShowAppsAndEachRefreshKeepsOneLink()
    {
        ShowIcon icons = Find<ShowIcon>("Icons");
        Assert.True(Shown("AppIcon1") && Shown("AppIcon3"));
        Assert.Equal("1000001_static.png", icons.iconButton[0].image.sprite.name);
        // One refresh moves each button on by one app. Button 0 goes from the static app to the
        // first server app, and button 2 takes the static app.
        Host.Run(5.02f);
        Assert.Equal("com.example.racer_icon.png", icons.iconButton[0].image.sprite.name);
        Assert.Equal("1000001_static.png", icons.iconButton[2].image.sprite.name);
        Assert.Equal("OpenURL itms-apps://itunes.apple.com/app/idcom.example.racer", OpenedBy(icons.iconButton[0].onClick.Invoke));
    }
}
