/*
 * Addressables helpers shared by the services: one asset by its reference, every asset under a
 * label, and the release of a loaded clip.
 */
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;

namespace Code.Infrastructure
{
    public static class AddressablesUtility
    {
        public static UniTask<T> LoadAsset<T>(this AssetReference reference) =>
            Addressables.LoadAssetAsync<T>(reference).ToUniTask();

        public static UniTask<IList<T>> LoadManyAssetsWithLabel<T>(this string label) =>
            Addressables.LoadAssetsAsync<T>(label, null).ToUniTask();

        /// <summary>The key names the clip for the reader; the loaded clip itself is what is released.</summary>
        public static void ReleaseClip(string key, AudioClip clip)
        {
            if (clip != null)
                Addressables.Release(clip);
        }
    }
}
