/*
 * Keeps a two-level map from audio partition to sound id to audio reference, filled from labelled
 * AudioInfoConfig assets by LoadConfigs. LoadConfigs must finish before LoadAudioClips or
 * UnloadAudioClips. Both index the map by partition, and a partition with no configs has no entry,
 * so the indexer throws KeyNotFoundException. Clips are loaded and unloaded a whole partition at a
 * time. Dispose unloads every partition and releases the valid handles of runtime sounds.
 */
using System;
using System.Collections.Generic;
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
            var sounds = await _configLocator.TryGetManyConfigAssetReferences<AudioInfoConfig>().LoadManyAssetsWithLabel<AudioInfoConfig>();

            foreach (var sound in sounds)
            {
                // Each config's mixer group is pointed at the shared mixer before its reference is
                // stored.
                sound.Group.audioMixer = _mixer;
                // The inner map for a partition is created the first time a config of that
                // partition is seen.
                if (!ReferenceDictionary.ContainsKey(sound.GroupPartition))
                    ReferenceDictionary[sound.GroupPartition] = new Dictionary<int, AudioReference>();
                // A later config with the same partition and id overwrites the earlier reference.
                ReferenceDictionary[sound.GroupPartition][sound.id] = sound.Reference;
            }
        }

        public async UniTask LoadAudioClips(AudioPartition groupPartition)
        {
            foreach (var groupReference in ReferenceDictionary[groupPartition])
            {
                // References load one after another, each awaited before the next starts.
                await groupReference.Value.Load();
            }
        }

        public void UnloadAudioClips(AudioPartition groupPartition)
        {
            foreach (var groupReference in ReferenceDictionary[groupPartition])
            {
                groupReference.Value.Unload();
            }
        }

        public void Dispose()
        {
            foreach (var groupDictionary in ReferenceDictionary)
            {
                foreach (var groupReference in groupDictionary.Value)
                {
                    groupReference.Value.Unload();
                }
            }

            foreach (var sounds in _runtimeSounds.Values)
            {
                // The IsValid check skips handles that were never set, so Release is only called
                // on live operations.
                if (sounds.AsyncOperationHandle.IsValid())
                    sounds.AsyncOperationHandle.Release();
            }
        }
    }
}
