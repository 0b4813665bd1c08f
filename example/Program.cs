/*
 * Drives the built scene from console commands. Main builds every level and menu section, advances
 * one 0.02 frame and prints the starting state. It then reads lines until input ends. A line is
 * either wait seconds, server name text, set Object.field value, or Object.Method args. After each
 * command, PrintChanges compares a new snapshot against the previous one and prints only the
 * differences, followed by any new Host.Log lines. Snapshot covers the scene name, game mode,
 * saved prefs and each object's activity, transform, displayed text or sprite, and simple public
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using StandIn;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// FlattenHierarchy adds public and protected static methods inherited from base types to the
    /// GetMethods results.
    /// </summary>
    private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;
    /// <summary>
    /// Non-public methods can be called only when their name is one of these.
    /// </summary>
    private static readonly string[] messages = { "OnTriggerEnter2D", "OnBecameVisible", "OnBecameInvisible" };
    /// <summary>
    /// The previous snapshot. It starts empty, so the first print lists only non-default values.
    /// </summary>
    private static Dictionary<string, string> state = new Dictionary<string, string>();
    /// <summary>
    /// The number of Host.Log lines already printed.
    /// </summary>
    private static int logged;

    public static void Main()
    {
        Level.Boss();
        Level.Meteor();
        Level.Enemies();
        Menu.Events();
        Menu.EventShop();
        Menu.Ships();
        Menu.Pvp();
        Menu.Promotion();
        Host.Frame(0.02f);
        Console.WriteLine("scene built and started");
        PrintChanges();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            // Blank lines and lines starting with # are skipped without being echoed.
            if (line.Length == 0 || line.StartsWith("#"))
            {
                continue;
            }
            Console.WriteLine("> " + line);
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                // Reflection wraps exceptions from invoked methods, so the inner message is
                // printed. The loop then continues with the next line.
                Console.WriteLine("  error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
            }
            PrintChanges();
        }
    }

    private static void Run(string line)
    {
        // Quoted text stays one word with its quotes removed. For example, Label.Show "a b" gives
        // the words Label.Show and a b.
        string[] words = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
        switch (words[0])
        {
            case "wait":
                Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                return;
            case "server":
                // The message text is the raw rest of the line after the first occurrence of
                // words[1], with its quotes kept.
                PvpServer.Send(words[1], line.Substring(line.IndexOf(words[1]) + words[1].Length).Trim());
                return;
            case "set":
                string[] target = words[1].Split('.');
                // The first component (game-assembly types first) that has the named field is
                // edited. The value is parsed to that field's type.
                Component component = Components(Build.Find(target[0])).First(c => Build.Field(c.GetType(), target[1]) != null);
                component.Edit(target[1], Parse(words[2], Build.Field(component.GetType(), target[1]).FieldType));
                return;
        }
        // The split is at the last dot, so for A.B.Go the object is A.B and the method is Go.
        int dot = words[0].LastIndexOf('.');
        Call(words[0].Substring(0, dot), words[0].Substring(dot + 1), words.Skip(1).ToArray());
    }

    private static void Call(string name, string method, string[] args)
    {
        GameObject go = Build.Find(name);
        // If no object has the name, the single null target makes the name a type name in the game
        // assembly, and only static methods can run on it. Otherwise the components are tried
        // first and the GameObject itself last.
        IEnumerable<object> targets = go == null ? new object[] { null } : Components(go).Cast<object>().Append(go);
        foreach (object target in targets)
        {
            Type type = target == null ? typeof(MainScene).Assembly.GetTypes().First(t => t.Name == name) : target.GetType();
            foreach (MethodInfo info in type.GetMethods(Members).Where(m => m.Name == method && Callable(m)))
            {
                ParameterInfo[] parameters = info.GetParameters();
                // Missing trailing arguments must be optional. For M(int a, int b = 2) called with
                // one word, the values are the parsed a and 2.
                if (args.Length <= parameters.Length && parameters.Skip(args.Length).All(p => p.IsOptional))
                {
                    object[] values = parameters.Select((p, i) => i < args.Length ? Parse(args[i], p.ParameterType) : p.DefaultValue).ToArray();
                    object result = info.Invoke(info.IsStatic ? null : target, values);
                    if (info.ReturnType != typeof(void))
                    {
                        Console.WriteLine("  returns " + result);
                    }
                    return;
                }
            }
            // If no method matches, a UnityEvent field with the method's name is invoked instead.
            if (target != null && Build.Field(type, method)?.GetValue(target) is UnityEvent unityEvent)
            {
                unityEvent.Invoke();
                return;
            }
        }
        throw new MissingMethodException(name, method);
    }

    /// <summary>
    /// Public methods are allowed except SendMessage and StartCoroutine. Non-public methods must be
    /// one of the listed message names. Static void methods are excluded.
    /// </summary>
    private static bool Callable(MethodInfo method)
    {
        bool reached = method.IsPublic ? method.Name != "SendMessage" && method.Name != "StartCoroutine" : messages.Contains(method.Name);
        return reached && (!method.IsStatic || method.ReturnType != typeof(void));
    }

    private static IEnumerable<Component> Components(GameObject go)
    {
        // False sorts before true, so game-assembly components come first. OrderBy is stable, so
        // each group keeps its original order.
        return go.components.Where(c => !(c is Transform)).OrderBy(c => c.GetType().Assembly != typeof(MainScene).Assembly);
    }

    private static object Parse(string text, Type type)
    {
        if (type.IsEnum)
        {
            return Enum.Parse(type, text);
        }
        if (type == typeof(GameObject))
        {
            return Build.Find(text);
        }
        if (typeof(Component).IsAssignableFrom(type))
        {
            // Returns the first component of the named object that is an instance of the requested
            // type.
            return Build.Find(text).components.First(type.IsInstanceOfType);
        }
        return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    private static Dictionary<string, string> Snapshot()
    {
        Dictionary<string, string> now = new Dictionary<string, string>();
        now["scene"] = SceneManager.GetActiveScene().name;
        now["mode"] = GameContext.modeGamePlay.ToString();
        foreach (KeyValuePair<string, object> pref in PlayerPrefs.values)
        {
            now["saved " + pref.Key] = pref.Value + string.Empty;
        }
        // Objects under Prefabs are left out. Same-named objects get numbered keys: the first is
        // just the name, the second name#2, the third name#3.
        foreach (IGrouping<string, GameObject> named in Host.Objects.Where(o => !InPrefabs(o.transform)).GroupBy(o => o.name))
        {
            int index = 0;
            foreach (GameObject go in named)
            {
                string key = named.Key + (index++ > 0 ? "#" + index : string.Empty);
                now[key] = go.activeSelf ? "shown" : "hidden";
                now[key + ".position"] = go.transform.position.ToString();
                now[key + ".rotation"] = go.transform.rotation.ToString();
                now[key + ".scale"] = go.transform.localScale.ToString();
                foreach (Component component in Components(go))
                {
                    object shown = component is UILabel label ? label.text : component is UISprite sprite ? sprite.spriteName
                        : component is UI2DSprite sprite2D ? sprite2D.sprite2D?.name : component is Image image ? image.sprite?.name : null;
                    if (shown != null)
                    {
                        now[key + "." + component.GetType().Name] = shown.ToString();
                    }
                    if (component.GetType().Assembly == typeof(MainScene).Assembly)
                    {
                        // GetFields without flags returns only public instance fields. Of those,
                        // only primitive, enum and string fields are recorded.
                        foreach (FieldInfo field in component.GetType().GetFields().Where(f => f.FieldType.IsPrimitive || f.FieldType.IsEnum || f.FieldType == typeof(string)))
                        {
                            now[key + "." + field.Name] = field.GetValue(component) + string.Empty;
                        }
                    }
                }
            }
        }
        return now;
    }

    private static bool InPrefabs(Transform transform)
    {
        return transform != null && (transform.name == "Prefabs" || InPrefabs(transform.parent));
    }

    private static void PrintChanges()
    {
        Dictionary<string, string> now = Snapshot();
        // A key seen for the first time is printed only when its value is not one of these
        // defaults.
        string[] defaults = { "shown", string.Empty, "0", "False", Vector3.zero.ToString(), new Vector3(1, 1, 1).ToString(), Quaternion.identity.ToString() };
        foreach (KeyValuePair<string, string> entry in now)
        {
            if (state.TryGetValue(entry.Key, out string before) ? before != entry.Value : !defaults.Contains(entry.Value))
            {
                Console.WriteLine("  " + entry.Key + " = " + entry.Value);
            }
        }
        // Only bare object keys, which have no dot, are reported as gone, so a removed object
        // prints once rather than once per property.
        foreach (string gone in state.Keys.Where(k => !now.ContainsKey(k) && !k.Contains('.')))
        {
            Console.WriteLine("  " + gone + " gone");
        }
        foreach (string log in Host.Log.Skip(logged))
        {
            Console.WriteLine("  log: " + log);
        }
        logged = Host.Log.Count;
        state = now;
    }
}
