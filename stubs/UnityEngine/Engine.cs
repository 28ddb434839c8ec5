// Stand-in for the Unity engine's player loop: the scene's root objects, messages sent by name
// through reflection (whatever their access), frames stepped by the host or a test, and
// destruction at the end of the frame. Control is the public surface for the host and tests.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    static class Engine
    {
        internal static readonly List<Transform> roots = new List<Transform>();
        static readonly List<Object> toDestroy = new List<Object>();
        const BindingFlags ANY_INSTANCE = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static void SendMessage(Component c, string message)
        {
            for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(message, ANY_INSTANCE | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    m.Invoke(c, null);
                    return;
                }
            }
        }

        static bool IsLive(Component c)
        {
            return !c.destroyed && (!(c is Behaviour b) || b.enabled);
        }

        internal static void ComponentAdded(Component c)
        {
            if (!(c is MonoBehaviour))
            {
                return;
            }
            if (c.gameObject.activeInHierarchy)
            {
                ((MonoBehaviour)c).awoken = true;
                SendMessage(c, "Awake");
                if (IsLive(c) && c.gameObject.activeInHierarchy)
                {
                    SendMessage(c, "OnEnable");
                }
            }
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            foreach (Component c in new List<Component>(go.components))
            {
                if (c is MonoBehaviour mb && IsLive(c))
                {
                    if (nowActive && !mb.awoken)
                    {
                        mb.awoken = true;
                        SendMessage(c, "Awake");
                    }
                    SendMessage(c, nowActive ? "OnEnable" : "OnDisable");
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
            if (obj != null && !toDestroy.Contains(obj))
            {
                toDestroy.Add(obj);
            }
        }

        internal static Object Instantiate(Object original)
        {
            throw new NotImplementedException("Instantiate");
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
    }
}
