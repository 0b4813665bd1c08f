/*
 * Base class for every test class. The constructor clears the host and resets shared static state,
 * the helpers read scene objects by name, and Dispose fails a test if any exception or coroutine
 * error was logged. Parallel runs are turned off for the assembly because all tests share this
 * static state.
 */
using System;
using System.Linq;
using System.Reflection;
using GameSDK.CrossPromotion;
using Mp.Pvp;
using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        Host.Clear();
        GameContext.modeGamePlay = GameContext.ModeGamePlay.Campaign;
        CachePvp.sCVersionConfig = new SCVersionConfig();
        // Clears every non-public static delegate field of CrossPromotion, so handlers added by an
        // earlier test cannot fire.
        foreach (FieldInfo handlers in typeof(CrossPromotion).GetFields(BindingFlags.NonPublic | BindingFlags.Static).Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType)))
        {
            handlers.SetValue(null, null);
        }
    }

    public void Dispose()
    {
        Assert.DoesNotContain(Host.Log, line => line.StartsWith("Exception") || line.StartsWith("Error: Coroutine"));
    }

    protected static T Find<T>(string name)
    {
        return Build.Find<T>(name);
    }

    protected static string Text(string name)
    {
        return Build.Find<UILabel>(name).text;
    }

    protected static string Sprite(string name)
    {
        return Build.Find<UISprite>(name).spriteName;
    }

    protected static bool Shown(string name)
    {
        return Build.Find(name).activeSelf;
    }

    protected static int Bullets()
    {
        // Counts only active bullets, so bullets that went back inactive to the pool are not
        // included.
        return Host.Objects.Count(o => o.activeInHierarchy && o.GetComponent<UbhBullet>() != null);
    }

    protected static void Save(string key, object value)
    {
        // Writes straight into the preferences values, so the code under test reads the value as
        // given.
        PlayerPrefs.values[key] = value;
    }
}
