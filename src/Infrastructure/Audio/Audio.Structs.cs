/*
 * Defines three serializable AudioReference variants that load clips asynchronously through the
 * base LoadClip and release them with AddressablesUtility on Unload. The LOD variant loads four
 * distance levels in parallel, the single variant loads one clip, and the random variant picks one
 * path from a list while avoiding its previous pick. Each Unload clears its clip properties after
 * releasing them.
 */
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace Code.Infrastructure.Audio
{
    [Serializable]
    public class AudioReferenceLODed : AudioReference
    {
        [field: SerializeField] public AudioClip Interior { get; private set; }
        [field: SerializeField] public AudioClip Close { get; private set; }
        [field: SerializeField] public AudioClip Distant { get; private set; }
        [field: SerializeField] public AudioClip Far { get; private set; }

        public override async UniTask Load()
        {
            // All four loads run concurrently and the assignments wait for every one; if any load
            // throws, none of the four properties is changed.
            var data = await UniTask.WhenAll(LoadClip(InteriorAsset, MusicGroup), 
                LoadClip(CloseAsset, MusicGroup), 
                LoadClip(DistantAsset, MusicGroup), 
                LoadClip(FarAsset, MusicGroup));

            Interior = data.Item1;
            Close = data.Item2;
            Distant = data.Item3;
            Far = data.Item4;
        }

        public override void Unload()
        {
            AddressablesUtility.ReleaseClip(InteriorAsset, Interior);
            AddressablesUtility.ReleaseClip(CloseAsset, Close);
            AddressablesUtility.ReleaseClip(DistantAsset, Distant);
            AddressablesUtility.ReleaseClip(FarAsset, Far);

            Interior = null;
            Close = null;
            Distant = null;
            Far = null;
        }
    }    
    
    [Serializable]
    public class AudioReferenceSingle : AudioReference
    {
        [field: SerializeField] public AudioClip Clip { get; private set; }
        
        public override async UniTask Load()
        {
            Clip = await LoadClip(ClipPath, MusicGroup);
        }

        public override void Unload()
        {
            AddressablesUtility.ReleaseClip(ClipPath, Clip);
            
            Clip = null;
        }
    }     
    
    [Serializable]
    public class AudioReferenceRandom : AudioReference
    {
        /// <summary>
        /// -1 means no path has been chosen yet; no valid index equals it, so the first Load never
        /// rerolls.
        /// </summary>
        private int _lastIndex = -1;
        [field: SerializeField] public AudioClip Clip { get; private set; }
        
        public override async UniTask Load()
        {
            // The integer overload of Random.Range excludes the upper bound, so the index falls in
            // [0, Count).
            var index = UnityEngine.Random.Range(0, ClipPaths.Count);

            // Rerolls while it matches the previous pick, but only with more than one path, so a
            // single-entry list does not spin forever. Example: with 3 paths and last index 1, a
            // roll of 1 is retried until it gives 0 or 2.
            while (index == _lastIndex && ClipPaths.Count > 1)
            {
                index = UnityEngine.Random.Range(0, ClipPaths.Count);
            }

            _lastIndex = index;
            
            Clip = await LoadClip(ClipPaths[index], MusicGroup);
        }

        public override void Unload()
        {
            // Before any Load the index is still -1, so there is no path to release.
            if (_lastIndex < 0)
                return;

            AddressablesUtility.ReleaseClip(ClipPaths[_lastIndex], Clip);
            
            Clip = null;
        }
    }        
}
