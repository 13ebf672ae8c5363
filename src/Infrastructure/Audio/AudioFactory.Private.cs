/*
 * AudioFactory's state: the config locator, a mixer loaded while the constructor runs, and a table
 * of clips loaded at run time with the handles they came from. Because the mixer is fetched in the
 * constructor, the factory is usable as soon as the container builds it.
 */
using System.Collections.Generic;
using Code.Infrastructure.Configs;
using Reflex.Core;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Audio;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace Code.Infrastructure.Audio
{
    public partial class AudioFactory
    {
        private readonly IConfigLocator _configLocator;
        private readonly AudioMixer _mixer;
        /// <summary>Sounds loaded at run time outside the configs, released on Dispose.</summary>
        private readonly Dictionary<AudioPartitionIdPair, (AudioClip Clip, AsyncOperationHandle AsyncOperationHandle)> _runtimeSounds = new();

        public AudioFactory(Container container)
        {
            _configLocator = container.Resolve<IConfigLocator>();
            // WaitForCompletion blocks until AudioMixerSettings has loaded; only its mixerAsset is
            // kept.
            _mixer = Addressables.LoadAssetAsync<AudioMixerSettings>(_configLocator.TryGetConfigAssetReference<AudioMixerSettings>())
                .WaitForCompletion().mixerAsset;
        }
    }
}
