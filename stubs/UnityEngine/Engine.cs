// Stand-in for the Unity engine's player loop: the scene's root objects, messages sent by name
// through reflection (whatever their access), frames stepped through Control, destruction at the
// end of the frame, and Instantiate cloning a tree with its components and fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    static class Engine
    {
        internal static readonly List<Transform> roots = new List<Transform>();
        static readonly List<Object> toDestroy = new List<Object>();
        const BindingFlags ANY_INSTANCE = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static void SendMessage(Component c, string message, params object[] args)
        {
            for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(ANY_INSTANCE | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == message && m.GetParameters().Length == args.Length)
                    {
                        m.Invoke(c, args);
                        return;
                    }
                }
            }
        }

        static bool IsLive(Component c)
        {
            return !c.destroyed && (!(c is Behaviour b) || b.enabled);
        }

        static void Awaken(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                SendMessage(mb, "Awake");
            }
        }

        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour mb && c.gameObject.inScene && c.gameObject.activeInHierarchy)
            {
                Awaken(mb);
                if (IsLive(c) && c.gameObject.activeInHierarchy)
                {
                    SendMessage(c, "OnEnable");
                }
            }
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (!go.inScene)
            {
                return;
            }
            foreach (Component c in new List<Component>(go.components))
            {
                if (c is MonoBehaviour mb && !c.destroyed)
                {
                    if (nowActive)
                    {
                        Awaken(mb);
                    }
                    if (mb.enabled && !c.destroyed)
                    {
                        SendMessage(c, nowActive ? "OnEnable" : "OnDisable");
                    }
                }
            }
            foreach (Transform child in go.transform)
            {
                if (child.gameObject.activeSelf)
                {
                    ActiveChanged(child.gameObject, nowActive);
                }
            }
        }

        internal static void Destroy(Object obj)
        {
            if (!ReferenceEquals(obj, null) && !obj.destroyed && !toDestroy.Contains(obj))
            {
                toDestroy.Add(obj);
            }
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform)
                {
                    DestroyNow(child.gameObject);
                }
                bool wasActive = go.inScene && go.activeInHierarchy;
                foreach (Component c in new List<Component>(go.components))
                {
                    if (c is MonoBehaviour mb && mb.awoken)
                    {
                        if (wasActive && mb.enabled)
                        {
                            SendMessage(c, "OnDisable");
                        }
                        SendMessage(c, "OnDestroy");
                    }
                    c.destroyed = true;
                }
                Transform t = go.transform;
                if (t.parent != null)
                {
                    t.parent.children.Remove(t);
                }
                roots.Remove(t);
                go.destroyed = true;
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb && mb.awoken)
                {
                    if (mb.isActiveAndEnabled)
                    {
                        SendMessage(c, "OnDisable");
                    }
                    SendMessage(c, "OnDestroy");
                }
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else
            {
                obj.destroyed = true;
            }
        }

        /// One frame: Start for the components not started yet, Update, LateUpdate, then destruction.
        internal static void Step(float deltaTime)
        {
            // Unity clamps deltaTime to maximumDeltaTime and reads realtimeSinceStartup from the
            // real clock. Here the scaled step passes through unclamped, and both clocks advance
            // only by the step given.
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += deltaTime;
            Time.frameCount++;
            // Each step sends only Start, Update and LateUpdate; unlike Unity, there is no
            // FixedUpdate, coroutine or rendering phase.
            List<MonoBehaviour> live = LiveBehaviours();
            foreach (MonoBehaviour mb in live)
            {
                if (!mb.started && mb.isActiveAndEnabled)
                {
                    mb.started = true;
                    SendMessage(mb, "Start");
                }
            }
            foreach (MonoBehaviour mb in live)
            {
                if (mb.started && mb.isActiveAndEnabled)
                {
                    SendMessage(mb, "Update");
                }
            }
            foreach (MonoBehaviour mb in live)
            {
                if (mb.started && mb.isActiveAndEnabled)
                {
                    SendMessage(mb, "LateUpdate");
                }
            }
            while (toDestroy.Count > 0)
            {
                Object obj = toDestroy[0];
                toDestroy.RemoveAt(0);
                DestroyNow(obj);
            }
        }

        internal static List<MonoBehaviour> LiveBehaviours()
        {
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            foreach (Transform root in new List<Transform>(roots))
            {
                found.AddRange(root.gameObject.GetComponentsInChildren<MonoBehaviour>(false));
            }
            return found;
        }

        internal static Object Instantiate(Object original)
        {
            GameObject source = original is GameObject g ? g : ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject clone = CloneTree(source, null, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component c && !(c is Transform))
                {
                    CopyFields(c, pair.Value, c.GetType(), map);
                }
            }
            if (clone.activeInHierarchy)
            {
                ActiveChanged(clone, true);
            }
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject clone = new GameObject(parent == null ? source.name + "(Clone)" : source.name, false);
            clone.SetActiveSilently(source.activeSelf);
            map[source] = clone;
            Transform t = clone.transform;
            t.localPosition = source.transform.localPosition;
            t.localRotation = source.transform.localRotation;
            t.localScale = source.transform.localScale;
            map[source.transform] = t;
            if (parent != null)
            {
                parent.children.Add(t);
                t.SetParentSilently(parent);
            }
            else
            {
                roots.Add(t);
            }
            clone.inScene = true;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed)
                {
                    continue;
                }
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.gameObject = clone;
                clone.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform)
            {
                CloneTree(child.gameObject, t, map);
            }
            return clone;
        }

        /// <summary>
        /// Unlike Unity, which copies only serialized fields and deep-copies serializable classes,
        /// this copies every instance field, private and non-serialized ones included. Plain class
        /// instances and dictionaries end up shared between original and clone.
        /// </summary>
        static void CopyFields(object source, object target, Type type, Dictionary<Object, Object> map)
        {
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(ANY_INSTANCE | BindingFlags.DeclaredOnly))
                {
                    if (t.Namespace == "UnityEngine" && (f.Name.Contains("gameObject") || f.Name == "started" || f.Name == "awoken"))
                    {
                        continue;
                    }
                    f.SetValue(target, CloneValue(f.GetValue(source), map));
                }
            }
        }

        static object CloneValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
            {
                return map.TryGetValue(o, out Object mapped) ? mapped : o;
            }
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(CloneValue(array.GetValue(i), map), i);
                }
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(CloneValue(item, map));
                }
                return copy;
            }
            return value;
        }

        internal static GameObject Find(string path)
        {
            foreach (Transform root in roots)
            {
                if (root.destroyed || !root.gameObject.activeInHierarchy)
                {
                    continue;
                }
                if (root.gameObject.name == path)
                {
                    return root.gameObject;
                }
                int slash = path.IndexOf('/');
                if (slash > 0 && root.gameObject.name == path.Substring(0, slash))
                {
                    Transform found = root.Find(path.Substring(slash + 1));
                    if (found != null)
                    {
                        return found.gameObject;
                    }
                }
            }
            return null;
        }

        /// Clears the scene (between tests).
        internal static void Reset()
        {
            foreach (Transform root in new List<Transform>(roots))
            {
                DestroyNow(root.gameObject);
            }
            roots.Clear();
            toDestroy.Clear();
        }
    }
}
