/*
 * Builds Unity scene hierarchies in code and edits their fields by reflection. Objects are created
 * under a parent at a local x, y position, components are added on fresh child objects, and paths
 * get one waypoint child per coordinate pair. Spawn takes copies from named pools and renames them
 * so Find can locate them by name. Find searches Host.Objects and prefers a match that is active
 * in the hierarchy. Edit writes a field found on the runtime type or any base type, then runs the
 * method named by that field's OnValueChanged attribute.
 */
using System;
using System.Linq;
using System.Reflection;
using PathologicalGames;
using Sirenix.OdinInspector;
using StandIn;
using SWS;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Build
{
    /// <summary>
    /// Field adds DeclaredOnly and walks the base types itself, because GetField alone does not
    /// return private fields declared on base classes.
    /// </summary>
    private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

    /// <summary>
    /// The root starts inactive, so callers can build and wire its children before activating it
    /// with SetActive(true).
    /// </summary>
    public static GameObject Root(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    public static GameObject Obj(Component parent, string name, float x = 0, float y = 0, bool active = true)
    {
        return Obj(parent.gameObject, name, x, y, active);
    }

    /// <summary>
    /// The z position is always 0. Pass active false to build hidden popups.
    /// </summary>
    public static GameObject Obj(GameObject parent, string name, float x = 0, float y = 0, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y);
        go.SetActive(active);
        return go;
    }

    public static T Add<T>(Component parent, string name, float x = 0, float y = 0, bool active = true) where T : Component
    {
        return Obj(parent, name, x, y, active).AddComponent<T>();
    }

    public static T Add<T>(GameObject parent, string name, float x = 0, float y = 0, bool active = true) where T : Component
    {
        return Obj(parent, name, x, y, active).AddComponent<T>();
    }

    /// <summary>
    /// Names are numbered from 1, so Many&lt;ParticleSystem&gt;(boss, "Skill2Effect", 3) gives
    /// Skill2Effect1, Skill2Effect2 and Skill2Effect3, each active at the local origin. A count of
    /// 0 gives an empty array.
    /// </summary>
    public static T[] Many<T>(Component parent, string name, int count) where T : Component
    {
        return Enumerable.Range(1, count).Select(i => Add<T>(parent, name + i)).ToArray();
    }

    public static Button Button(Component parent, string name)
    {
        Button button = Add<Button>(parent, name);
        button.gameObject.AddComponent<Image>();
        return button;
    }

    public static UbhShotCtrl Gun(Component parent, string name, GameObject bullet)
    {
        UbhShotCtrl gun = Add<UbhShotCtrl>(parent, name);
        gun.bulletPrefab = bullet;
        return gun;
    }

    /// <summary>
    /// The xy values are read in pairs, so their count must be even. For (-2, 4, 2, 4), the path
    /// gets NamePoint1 at (-2, 4) and NamePoint2 at (2, 4).
    /// </summary>
    public static T Path<T>(GameObject parent, string name, params float[] xy) where T : PathManager
    {
        T path = Add<T>(parent, name);
        for (int i = 0; i < xy.Length; i += 2)
        {
            Obj(path, name + "Point" + (i / 2 + 1), xy[i], xy[i + 1]);
        }
        return path;
    }

    public static T Spawn<T>(string pool, Component prefab, string name, float x, float y)
    {
        // The pool is looked up by name, so that name must match a SpawnPool object built earlier.
        // The copy is spawned with no rotation.
        Transform spawned = PoolManager.Pools[pool].Spawn(prefab.transform, new Vector3(x, y), Quaternion.identity);
        spawned.name = name;
        return spawned.GetComponent<T>();
    }

    public static UnityEvent Event(UnityAction action)
    {
        UnityEvent unityEvent = new UnityEvent();
        unityEvent.AddListener(action);
        return unityEvent;
    }

    /// <summary>
    /// When no object has the name, this returns null. Otherwise an active match wins. If none is
    /// active, the first match is returned, which is how templates under the inactive Prefabs root
    /// are still found.
    /// </summary>
    public static GameObject Find(string name)
    {
        GameObject[] named = Host.Objects.Where(o => o.name == name).ToArray();
        return named.FirstOrDefault(o => o.activeInHierarchy) ?? named.FirstOrDefault();
    }

    public static T Find<T>(string name)
    {
        return Find(name).GetComponent<T>();
    }

    public static FieldInfo Field(Type type, string name)
    {
        // Stops at the first type that declares the name, so a derived field hides a base field of
        // the same name. Returns null if no type in the chain declares it.
        for (; type != null; type = type.BaseType)
        {
            FieldInfo field = type.GetField(name, Members | BindingFlags.DeclaredOnly);
            if (field != null)
            {
                return field;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the target so calls can be chained. The callback method is looked up on the runtime
    /// type and invoked with no arguments, after the new value is stored.
    /// </summary>
    public static T Edit<T>(this T target, string field, object value) where T : Component
    {
        FieldInfo info = Field(target.GetType(), field);
        info.SetValue(target, value);
        OnValueChangedAttribute changed = info.GetCustomAttribute<OnValueChangedAttribute>();
        if (changed != null)
        {
            target.GetType().GetMethod(changed.MethodName, Members).Invoke(target, null);
        }
        return target;
    }
}
