// Stand-in for UnityEngine.Resources (Unity engine): text files from the output's Resources folder, prefabs that the
// host registered by path, and blank placeholder art named after its path.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Resources
    {
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static readonly Dictionary<string, int> artCounts = new Dictionary<string, int>();

        public static Object Load(string path, Type type)
        {
            if (type == typeof(GameObject))
            {
                prefabs.TryGetValue(path, out GameObject prefab);
                return prefab;
            }
            string key = type.Name + ":" + path;
            if (loaded.TryGetValue(key, out Object asset)) return asset;
            if (type == typeof(TextAsset))
            {
                string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
                string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*") : new string[0];
                if (files.Length == 0) return null;
                asset = new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(files[0]) };
            }
            else
            {
                asset = (Object)Activator.CreateInstance(type);
                asset.name = path.Substring(path.LastIndexOf('/') + 1);
            }
            loaded[key] = asset;
            return asset;
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object[] LoadAll(string path)
        {
            return LoadAll<Sprite>(path);
        }

        // The art in a folder: as many blank sprites as the host registered for it (one if it did not).
        public static T[] LoadAll<T>(string path) where T : Object
        {
            artCounts.TryGetValue(path, out int count);
            T[] all = new T[Math.Max(count, 1)];
            for (int i = 0; i < all.Length; i++) all[i] = Load<T>(path + "/" + i);
            return all;
        }

        // Host-facing: a prefab that the scripts load by this path.
        public static void RegisterPrefab(string path, GameObject prefab)
        {
            prefabs[path] = prefab;
        }

        // Host-facing: how many pictures a folder of art holds.
        public static void RegisterArt(string path, int count)
        {
            artCounts[path] = count;
        }

        internal static void Clear()
        {
            prefabs.Clear();
            artCounts.Clear();
        }
    }
}
