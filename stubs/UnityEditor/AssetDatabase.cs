// Stand-in for the Unity editor's AssetDatabase (UnityEditor), answered from the same JSON catalog
// as the Addressables stand-in: an entry's key serves as its GUID, its path as the asset path.
using System;
using System.IO;
using System.Linq;
using UnityEngine.AddressableAssets;

namespace UnityEditor
{
    public static class AssetDatabase
    {
        /// <summary>"t:Type" keeps assets of that type or a subtype; other words must appear in the asset's name.</summary>
        public static string[] FindAssets(string filter)
        {
            var words = filter.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var types = words.Where(w => w.StartsWith("t:")).Select(w => w[2..]).ToList();
            var names = words.Where(w => !w.StartsWith("t:")).ToList();
            return Addressables.Entries
                .Where(e => e.Value.TryGetProperty("path", out _))
                .Where(e => types.All(t => IsOf(Addressables.TypeOf(e.Value), t)))
                .Where(e => names.All(n => Path.GetFileNameWithoutExtension(GUIDToAssetPath(e.Key)).Contains(n)))
                .Select(e => e.Key).ToArray();
        }

        static bool IsOf(Type type, string name) => type != null && (type.Name == name || IsOf(type.BaseType, name));

        public static string GUIDToAssetPath(string guid) => Addressables.Entries[guid].GetProperty("path").GetString();

        public static T LoadAssetAtPath<T>(string assetPath) => Addressables.LoadAssetAsync<T>(
            Addressables.Entries.First(e => e.Value.TryGetProperty("path", out var p) && p.GetString() == assetPath).Key).Result;
    }
}
