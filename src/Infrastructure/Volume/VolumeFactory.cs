/*
 * Loads the VolumeSettings configs, instantiates the prefab of a VolumeId (under the transform if
 * given, kept across scenes when its settings say so) and destroys a released volume.
 */
using System.Collections.Generic;
using System.Linq;
using Code.Infrastructure.Configs;
using Cysharp.Threading.Tasks;
using Reflex.Core;
using UnityEngine;

namespace Code.Infrastructure.Volume
{
    public class VolumeFactory : IVolumeFactory, IVolumeFactoryInitializer
    {
        private readonly IConfigLocator _configLocator;
        private IList<VolumeSettings> _settings;

        public VolumeFactory(Container container) => _configLocator = container.Resolve<IConfigLocator>();

        public async UniTask LoadConfigs() =>
            _settings = await _configLocator.TryGetManyConfigAssetReferences<VolumeSettings>().LoadManyAssetsWithLabel<VolumeSettings>();

        public async UniTask<UnityEngine.Rendering.Volume> LoadVolume(VolumeId volumeId, Transform transform = null)
        {
            var settings = _settings.First(volumeSettings => volumeSettings.id == volumeId);
            var prefab = await settings.prefab.LoadAsset<GameObject>();
            var volume = Object.Instantiate(prefab, transform).GetComponent<UnityEngine.Rendering.Volume>();
            if (settings.doNotDestroyOnLoad)
                Object.DontDestroyOnLoad(volume.gameObject);
            return volume;
        }

        public void ReleaseVolume(UnityEngine.Rendering.Volume volume) => Object.Destroy(volume.gameObject);
    }
}
