/*
 * Serializable base for a loadable sound asset; each subclass implements an async Load and a
 * matching Unload. The clip keys: ClipPath for a single clip, ClipPaths for a random one, and one
 * key per LOD level.
 */
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;

namespace Code.Infrastructure.Audio
{
    [System.Serializable]
    public abstract class AudioReference
    {
        /// <summary>The Addressables group the clips ship in.</summary>
        protected const string MusicGroup = "Music";

        public string ClipPath;
        public List<string> ClipPaths;
        public string InteriorAsset;
        public string CloseAsset;
        public string DistantAsset;
        public string FarAsset;

        /// <summary>Loads a clip by its key; the group only tells where it ships.</summary>
        protected static UniTask<AudioClip> LoadClip(string key, string group) =>
            Addressables.LoadAssetAsync<AudioClip>(key).ToUniTask();

        public abstract UniTask Load();
        public abstract void Unload();
    }
}
