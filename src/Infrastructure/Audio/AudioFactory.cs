using System;
using System.Collections.Generic;
using Code.Infrastructure.LoadingScreens;
using Code.Infrastructure.PauseSystem;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Audio;

namespace Code.Infrastructure.Audio
{
    public partial class AudioFactory : IAudioFactory, IDisposable, IAudioFactoryInitializer
    {
        public Dictionary<AudioPartition, Dictionary<int, AudioReference>> ReferenceDictionary { get; private set; } =
            new();

        public async UniTask LoadConfigs()
        {
            var sounds = await _configLocator.TryGetManyConfigAssetReferences<AudioInfoConfig>().LoadManyAssetsWithLabel();

            foreach (var sound in sounds)
            {
                sound.Group.audioMixer = _mixer;
            }
        }

        public async UniTask LoadAudioClips(AudioPartition groupPartition)
        {
            foreach (var groupReference in ReferenceDictionary[groupPartition])
            {
                await groupReference.Value.AudioPrefab.LoadAsset();
            }
        }

        public void UnloadAudioClips(AudioPartition groupPartition)
        {
            foreach (var groupReference in ReferenceDictionary[groupPartition])
            {
                groupReference.Value.AudioPrefab.ReleaseAsset();
            }
        }

        public void Dispose()
        {
            foreach (var groupDictionary in ReferenceDictionary)
            {
                foreach (var groupReference in groupDictionary.Value)
                {
                    groupReference.Value.AudioPrefab.ReleaseAsset();
                }
            }

            foreach (var sounds in _runtimeSounds.Values)
            {
                if (sounds.AsyncOperationHandle.IsValid())
                    sounds.AsyncOperationHandle.Release();
            }
        }
    }
}
