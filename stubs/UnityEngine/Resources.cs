// Stand-in for Unity's Resources and TextAsset: reads the game's src/Resources (copied beside the
// build). A file "path.prefab" is a view, parsed by PrefabLoader; any other file "path.*" is a TextAsset.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; private set; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        // The setting GAME_RESOURCES points at another folder.
        internal static string Root
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("GAME_RESOURCES");
                return string.IsNullOrEmpty(root) ? Path.Combine(AppContext.BaseDirectory, "Resources") : root;
            }
        }

        public static Object Load(string path)
        {
            string prefab = Path.Combine(Root, path + ".prefab");
            if (File.Exists(prefab))
            {
                if (!prefabs.TryGetValue(path, out GameObject template))
                {
                    template = PrefabLoader.Parse(File.ReadAllText(prefab), Path.GetFileName(path));
                    prefabs[path] = template;
                }
                return template;
            }
            string dir = Path.GetDirectoryName(Path.Combine(Root, path));
            if (Directory.Exists(dir))
            {
                // Any file other than a prefab, an image included, comes back as a TextAsset of
                // its text. So Load<Texture2D> gives null here, where Unity returns the imported
                // texture.
                foreach (string file in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
                {
                    return new TextAsset(File.ReadAllText(file));
                }
            }
            return null;
        }

        public static Object[] LoadAll(string path)
        {
            List<Object> found = new List<Object>();
            string dir = Path.Combine(Root, path);
            if (Directory.Exists(dir))
            {
                string[] files = Directory.GetFiles(dir);
                Array.Sort(files, StringComparer.Ordinal);
                foreach (string file in files)
                {
                    found.Add(Load(path + "/" + Path.GetFileNameWithoutExtension(file)));
                }
            }
            return found.ToArray();
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }
    }
}
