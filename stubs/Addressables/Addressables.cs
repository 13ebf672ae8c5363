// Stand-in for Unity Addressables (UnityEngine.AddressableAssets, UnityEngine.ResourceManagement):
// assets come from the project's JSON catalog (catalog.json beside the program). An entry has a key,
// optional labels, an asset path, a type and its field values; a prefab entry lists its components,
// and a component's field given as another component's type name refers to that one on the prefab.
// Loads complete at once; a loaded asset is shared until every load of it is released.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.ResourceManagement.ResourceProviders;
using UnityEngine.SceneManagement;

namespace UnityEngine.AddressableAssets
{
    public class AssetReference
    {
        public AssetReference(string guid) => AssetGUID = guid;
        public string AssetGUID { get; }
    }

    public class InvalidKeyException : Exception
    {
        public InvalidKeyException(object key) : base($"No asset under the key '{key}' in the catalog") { }
    }

    public static class Addressables
    {
        static readonly string[] Reserved = { "key", "path", "type", "labels", "components", "json" };
        static Dictionary<string, JsonElement> _entries;
        static readonly Dictionary<string, (object Asset, int Loads)> Loaded = new();
        static readonly Dictionary<string, Type> Types = new();

        internal static Dictionary<string, JsonElement> Entries
        {
            get
            {
                if (_entries == null)
                {
                    _entries = new Dictionary<string, JsonElement>();
                    LoadContentCatalogAsync(Path.Combine(AppContext.BaseDirectory, "catalog.json"));
                }
                return _entries;
            }
        }

        /// <summary>Adds the entries of another catalog file.</summary>
        public static AsyncOperationHandle LoadContentCatalogAsync(string catalogPath)
        {
            // Reads and parses the file at once and returns a handle whose result is the path,
            // whereas Addressables loads the catalog asynchronously and returns a resource
            // locator.
            foreach (var entry in JsonDocument.Parse(File.ReadAllText(catalogPath)).RootElement.EnumerateArray())
                Entries[entry.GetProperty("key").GetString()] = entry;
            return new AsyncOperationHandle<string>(catalogPath);
        }

        public static AsyncOperationHandle<T> LoadAssetAsync<T>(object key) => new((T)Load(Key(key)));

        public static AsyncOperationHandle<IList<T>> LoadAssetsAsync<T>(object key, Action<T> callback)
        {
            // Matches the key only against the entries' labels, so an asset's own key finds
            // nothing here, unlike Addressables, which also accepts an address as the key.
            IList<T> assets = Entries.Values
                .Where(e => e.TryGetProperty("labels", out var labels) && labels.EnumerateArray().Any(l => l.GetString() == Key(key)))
                .Where(e => typeof(T).IsAssignableFrom(TypeOf(e)))
                .Select(e => (T)Load(e.GetProperty("key").GetString())).ToList();
            foreach (var asset in assets)
                callback?.Invoke(asset);
            return new AsyncOperationHandle<IList<T>>(assets);
        }

        /// <summary>
        /// loadMode and activateOnLoad are ignored here, whereas Addressables uses them to add or
        /// replace scenes and to delay activation.
        /// </summary>
        public static AsyncOperationHandle<SceneInstance> LoadSceneAsync(object key, LoadSceneMode loadMode = LoadSceneMode.Single,
            bool activateOnLoad = true) => new(new SceneInstance { Scene = (Scene)Load(Key(key)) });

        public static AsyncOperationHandle<SceneInstance> UnloadSceneAsync(SceneInstance scene)
        {
            // Only lowers the shared load count of the scene asset, whereas Addressables also
            // unloads the scene.
            Release(scene.Scene);
            return new AsyncOperationHandle<SceneInstance>(scene);
        }

        public static void Release<TObject>(TObject obj)
        {
            var key = Loaded.FirstOrDefault(p => Equals(p.Value.Asset, obj)).Key;
            if (key == null)
                return;
            var (asset, loads) = Loaded[key];
            if (loads > 1)
                Loaded[key] = (asset, loads - 1);
            else
                Loaded.Remove(key);
        }

        static string Key(object key) => key is AssetReference reference ? reference.AssetGUID : key.ToString();

        static object Load(string key)
        {
            if (Loaded.TryGetValue(key, out var loaded))
                return (Loaded[key] = (loaded.Asset, loaded.Loads + 1)).Asset;
            if (!Entries.TryGetValue(key, out var entry))
                throw new InvalidKeyException(key);
            var asset = Create(entry, TypeOf(entry), key);
            Loaded[key] = (asset, 1);
            return asset;
        }

        internal static object Create(JsonElement entry, Type type, string key)
        {
            if (type == typeof(Scene))
                return new Scene(key);
            if (entry.TryGetProperty("json", out var json))
                return type.GetMethod("FromJson").Invoke(null, new object[] { json.GetRawText() });
            if (type != typeof(GameObject))
            {
                var asset = Activator.CreateInstance(type, true);
                if (asset is Object named)
                    named.name = key;
                return JsonUtility.Fill(asset, entry, Reserved);
            }
            var prefab = new GameObject(key);
            EngineLoop.Objects.Remove(prefab);
            var components = entry.GetProperty("components").EnumerateArray()
                .Select(data => (data, component: prefab.AddComponent(FindType(data.GetProperty("type").GetString())))).ToList();
            foreach (var (data, component) in components)
                JsonUtility.Fill(component, data, "type");
            return prefab;
        }

        internal static Type TypeOf(JsonElement entry) => FindType(entry.GetProperty("type").GetString());

        /// <summary>A type by full name, or by its plain name where that is unique among the game's assemblies.</summary>
        static Type FindType(string name)
        {
            if (Types.TryGetValue(name, out var known))
                return known;
            var stubs = typeof(Object).Assembly;
            var types = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => a == stubs || a.GetReferencedAssemblies().Any(r => r.Name == stubs.GetName().Name))
                .SelectMany(a => a.GetTypes()).Where(t => t.FullName == name || t.Name == name).ToList();
            return Types[name] = types.FirstOrDefault(t => t.FullName == name)
                                 ?? (types.Count == 1 ? types[0] : throw new TypeLoadException($"Catalog type '{name}' is not found or not unique"));
        }
    }
}

namespace UnityEngine.ResourceManagement.ResourceProviders
{
    public struct SceneInstance
    {
        public Scene Scene { get; set; }
    }
}

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    using AddressableAssets;

    internal class Operation
    {
        public object Result;
        public bool Valid = true;
    }

    public struct AsyncOperationHandle<TObject>
    {
        readonly Operation _operation;
        internal AsyncOperationHandle(object result) => _operation = new Operation { Result = result };
        public TObject Result => (TObject)_operation.Result;
        public bool IsValid() => _operation is { Valid: true };
        public TObject WaitForCompletion() => Result;
        public void Release() => new AsyncOperationHandle(_operation).Release();
        public static implicit operator AsyncOperationHandle(AsyncOperationHandle<TObject> handle) => new(handle._operation);
    }

    public struct AsyncOperationHandle
    {
        readonly Operation _operation;
        internal AsyncOperationHandle(object operation) => _operation = (Operation)operation;
        public bool IsValid() => _operation is { Valid: true };

        public void Release()
        {
            if (!IsValid())
                return;
            _operation.Valid = false;
            Addressables.Release(_operation.Result);
        }
    }
}
