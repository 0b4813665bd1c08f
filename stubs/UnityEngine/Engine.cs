// Stand-in for Unity's player loop: lifecycle messages, coroutines, Instantiate's copy, frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using StandIn;

namespace UnityEngine
{
    /// <summary>
    /// Drives the imitated player loop: each Frame advances Time, calls Start then Update on live
    /// behaviours, runs the packages callback, then resumes due coroutines; Instantiate builds the
    /// copy with Clone and then fills it with CopyFields.
    /// </summary>
    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frameCount;
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        private const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static void Refresh(GameObject go)
        {
            bool active = go.activeInHierarchy;
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (active)
                {
                    Wake(behaviour);
                }
                else
                {
                    SetLive(behaviour, false);
                    behaviour.StopAllCoroutines();
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Refresh(child.gameObject);
            }
        }

        internal static void Wake(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken && !behaviour.destroyed)
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            if (behaviour.enabled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy)
            {
                SetLive(behaviour, true);
            }
        }

        internal static void SetLive(MonoBehaviour behaviour, bool value)
        {
            if (behaviour.live != value)
            {
                behaviour.live = value;
                Call(behaviour, value ? "OnEnable" : "OnDisable");
            }
        }

        internal static void DestroyComponent(Component component)
        {
            if (component is MonoBehaviour behaviour)
            {
                SetLive(behaviour, false);
                behaviour.StopAllCoroutines();
                if (behaviour.awoken)
                {
                    Call(behaviour, "OnDestroy");
                }
            }
            component.destroyed = true;
            component.gameObject.components.Remove(component);
        }

        internal static MethodInfo FindMessage(Type type, string name)
        {
            if (!messages.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                {
                    method = t.GetMethods(Declared).FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                }
                messages[(type, name)] = method;
            }
            return method;
        }

        internal static void Call(Component target, string name)
        {
            MethodInfo method = FindMessage(target.GetType(), name);
            if (method != null)
            {
                Call(target, method, null);
            }
        }

        internal static void Call(Component target, MethodInfo method, object value)
        {
            try
            {
                method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Host.Log.Add("Exception: " + e.InnerException);
            }
        }

        internal static void Step(Coroutine coroutine)
        {
            bool more = false;
            try
            {
                more = coroutine.routine.MoveNext();
            }
            catch (Exception e)
            {
                Host.Log.Add("Exception: " + e);
            }
            if (!more)
            {
                coroutine.done = true;
                return;
            }
            WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
            // Only WaitForSeconds delays; any other yielded value, including a Coroutine, resumes
            // on the next frame, unlike Unity, which waits for a yielded Coroutine to finish.
            coroutine.wakeTime = Time.time + (wait == null ? 0 : wait.seconds);
            coroutine.wakeFrame = frameCount + 1;
        }

        internal static void Frame(float seconds, Action packages)
        {
            frameCount++;
            Time.deltaTime = seconds;
            Time.time += seconds;
            foreach (MonoBehaviour behaviour in Live().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in Live().Where(b => b.started))
            {
                if (behaviour.live)
                {
                    Call(behaviour, "Update");
                }
            }
            packages();
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (!coroutine.done && frameCount >= coroutine.wakeFrame && Time.time + 0.0001f >= coroutine.wakeTime)
                {
                    Step(coroutine);
                }
            }
            coroutines.RemoveAll(c => c.done);
        }

        private static List<MonoBehaviour> Live()
        {
            return objects.ToArray().SelectMany(go => go.components.ToArray()).OfType<MonoBehaviour>().Where(b => b.live).ToList();
        }

        internal static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.active = false;
            copy.tag = source.tag;
            copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.rotation = source.transform.rotation;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component component in source.components.Where(c => !(c is Transform)))
            {
                Component clone = (Component)Activator.CreateInstance(component.GetType());
                copy.Attach(clone);
                map[component] = clone;
            }
            foreach (Transform child in source.transform.children)
            {
                Clone(child.gameObject, copy.transform, map).active = child.gameObject.active;
            }
            return copy;
        }

        internal static void CopyFields(Dictionary<Object, Object> map)
        {
            foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                if (pair.Key is Behaviour behaviour)
                {
                    ((Behaviour)pair.Value).enabled = behaviour.enabled;
                }
                for (Type t = pair.Key.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo field in t.GetFields(Declared))
                    {
                        // Built-in components keep their state in internal fields or auto-property
                        // backing fields, which fail this test, so a cloned LineRenderer or
                        // ParticleSystem starts from defaults, unlike Unity, which copies that
                        // state.
                        if (!field.IsInitOnly && !field.IsNotSerialized && (field.IsPublic || field.IsDefined(typeof(SerializeField))))
                        {
                            // Only Unity Object references are remapped: a serializable class
                            // instance, or a list or array whose elements are not Unity Objects,
                            // is shared with the original, unlike Unity, which gives the clone its
                            // own copy.
                            field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
                        }
                    }
                }
            }
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object obj)
            {
                return map.TryGetValue(obj, out Object mapped) ? mapped : obj;
            }
            if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(Remap(array.GetValue(i), map), i);
                }
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType && typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]))
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(Remap(item, map));
                }
                return copy;
            }
            return value;
        }

        internal static void Clear()
        {
            foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToArray())
            {
                Object.Destroy(go);
            }
            objects.Clear();
            coroutines.Clear();
            frameCount = 0;
            Time.time = 0;
            Time.deltaTime = 0;
            Random.generator = new System.Random(0);
            PlayerPrefs.DeleteAll();
            SceneManagement.SceneManager.LoadScene(string.Empty);
        }
    }
}
