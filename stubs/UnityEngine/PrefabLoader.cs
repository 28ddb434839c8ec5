// Reads the text description of a prefab (a GameObject tree) for the engine stand-in.
//
// Format, one line each, '#' starts a comment line:
//   Name                an object; its depth in the tree is its indent / 2 (two spaces a level)
//   Name !inactive      an object that starts inactive
//   +Type               adds a component of that type (simple or full name) to the last object
//   field = value       sets a field or property of the last component (of the object's Transform
//                       before any +Type, e.g. localPosition). Values: numbers, true/false,
//                       enum names, text (optionally in "quotes"), (x, y, z) for Vector3/Vector2/Color,
//                       @path for an object of this tree (names from the root joined by '/', '.' the
//                       root), @path:Type for a component of it, [a, b, c] for arrays and lists,
//                       {field = value, ...} for an object of a plain serializable class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    static class PrefabLoader
    {
        const BindingFlags ANY_INSTANCE = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static GameObject Parse(string text, string name)
        {
            List<GameObject> stack = new List<GameObject>();
            List<KeyValuePair<Component, string>> assignments = new List<KeyValuePair<Component, string>>();
            GameObject root = null;
            GameObject last = null;
            Component component = null;
            foreach (string rawLine in text.Split('\n'))
            {
                string line = rawLine.TrimEnd('\r');
                string trimmed = line.Trim();
                if (trimmed.Length == 0 || trimmed.StartsWith("#"))
                {
                    continue;
                }
                if (trimmed.StartsWith("+"))
                {
                    Type type = FindType(trimmed.Substring(1).Trim());
                    component = (Component)Activator.CreateInstance(type, true);
                    component.gameObject = last;
                    last.components.Add(component);
                }
                else if (trimmed.Contains(" = ") || trimmed.EndsWith(" ="))
                {
                    assignments.Add(new KeyValuePair<Component, string>(component, trimmed));
                }
                else
                {
                    int depth = (line.Length - line.TrimStart().Length) / 2;
                    bool inactive = trimmed.EndsWith("!inactive");
                    GameObject go = new GameObject(inactive ? trimmed.Substring(0, trimmed.Length - 9).Trim() : trimmed, false);
                    go.SetActiveSilently(!inactive);
                    if (depth == 0)
                    {
                        root = go;
                    }
                    else
                    {
                        go.transform.SetParentSilently(stack[depth - 1].transform);
                        stack[depth - 1].transform.children.Add(go.transform);
                    }
                    if (stack.Count > depth)
                    {
                        stack.RemoveRange(depth, stack.Count - depth);
                    }
                    stack.Add(go);
                    last = go;
                    component = go.transform;
                }
            }
            foreach (KeyValuePair<Component, string> a in assignments)
            {
                int eq = a.Value.IndexOf('=');
                Assign(root, a.Key, a.Value.Substring(0, eq).Trim(), a.Value.Substring(eq + 1).Trim());
            }
            return root;
        }

        internal static Type FindType(string typeName)
        {
            // Tries the text as a full type name in each loaded assembly first, and only then
            // compares simple names, so if two types share a simple name, the first one found in
            // assembly order is used.
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = assembly.GetType(typeName);
                if (t != null)
                {
                    return t;
                }
            }
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                foreach (Type t in assembly.GetTypes())
                {
                    if (t.Name == typeName)
                    {
                        return t;
                    }
                }
            }
            throw new ArgumentException("Unknown type in prefab: " + typeName);
        }

        static void Assign(GameObject root, Component target, string member, string value)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(member, ANY_INSTANCE | BindingFlags.DeclaredOnly);
                if (f != null)
                {
                    f.SetValue(target, Convert(root, f.FieldType, value));
                    return;
                }
                PropertyInfo p = t.GetProperty(member, ANY_INSTANCE | BindingFlags.DeclaredOnly);
                if (p != null && p.CanWrite)
                {
                    p.SetValue(target, Convert(root, p.PropertyType, value));
                    return;
                }
            }
            throw new ArgumentException("Unknown member in prefab: " + target.GetType().Name + "." + member);
        }

        static object Convert(GameObject root, Type type, string value)
        {
            if (value == "null")
            {
                return null;
            }
            if (type.IsArray || (type.IsGenericType && typeof(IList).IsAssignableFrom(type)))
            {
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                List<string> items = SplitList(value.Substring(1, value.Length - 2));
                IList list = type.IsArray ? Array.CreateInstance(element, items.Count) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < items.Count; i++)
                {
                    object item = Convert(root, element, items[i]);
                    if (type.IsArray)
                    {
                        list[i] = item;
                    }
                    else
                    {
                        list.Add(item);
                    }
                }
                return list;
            }
            if (value.StartsWith("{"))
            {
                object item = Activator.CreateInstance(type);
                foreach (string pair in SplitList(value.Substring(1, value.Length - 2)))
                {
                    int eq = pair.IndexOf('=');
                    FieldInfo f = type.GetField(pair.Substring(0, eq).Trim());
                    f.SetValue(item, Convert(root, f.FieldType, pair.Substring(eq + 1).Trim()));
                }
                return item;
            }
            if (value.StartsWith("@"))
            {
                string path = value.Substring(1);
                string componentType = null;
                int colon = path.IndexOf(':');
                if (colon >= 0)
                {
                    componentType = path.Substring(colon + 1);
                    path = path.Substring(0, colon);
                }
                GameObject go = path == "." ? root : root.transform.Find(path)?.gameObject;
                if (go == null)
                {
                    throw new ArgumentException("Unknown object in prefab: " + path);
                }
                if (type == typeof(GameObject))
                {
                    return go;
                }
                return go.GetComponent(componentType != null ? FindType(componentType) : type);
            }
            if (value.StartsWith("\"") && value.EndsWith("\"") && value.Length >= 2)
            {
                value = value.Substring(1, value.Length - 2);
            }
            if (type == typeof(string))
            {
                return value.Replace("\\n", "\n");
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, value);
            }
            if (type == typeof(Vector3) || type == typeof(Vector2) || type == typeof(Color))
            {
                List<string> parts = SplitList(value.Trim('(', ')'));
                float[] n = new float[4] { 0, 0, 0, 1 };
                for (int i = 0; i < parts.Count; i++)
                {
                    n[i] = float.Parse(parts[i], CultureInfo.InvariantCulture);
                }
                if (type == typeof(Color))
                {
                    return new Color(n[0], n[1], n[2], n[3]);
                }
                return type == typeof(Vector3) ? (object)new Vector3(n[0], n[1], n[2]) : new Vector2(n[0], n[1]);
            }
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        static List<string> SplitList(string text)
        {
            List<string> items = new List<string>();
            int depth = 0;
            int start = 0;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '[' || c == '(' || c == '{')
                {
                    depth++;
                }
                else if (c == ']' || c == ')' || c == '}')
                {
                    depth--;
                }
                else if (c == ',' && depth == 0)
                {
                    items.Add(text.Substring(start, i - start).Trim());
                    start = i + 1;
                }
            }
            if (text.Trim().Length > 0)
            {
                items.Add(text.Substring(start).Trim());
            }
            return items;
        }
    }
}
