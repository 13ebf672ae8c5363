/*
 * Central index of config locations that follows the Config attribute. Types marked multiple, such
 * as SceneInfo, ParticleInfo or AudioInfoConfig, are stored as a string, and single configs are
 * stored as an Addressables AssetReference. IConfigLocator exposes the same split through its two
 * lookups.
 */
using Code.Infrastructure.Camera;
using UnityEngine;
using UnityEngine.AddressableAssets;
using Code.Infrastructure.Input;

namespace Code.Infrastructure.Configs
{
    [CreateAssetMenu(fileName = "ConfigReferences", menuName = "Configs/ConfigReferences")]
    public class ConfigReferences : ScriptableObject
    {
        public string VolumeSettings;
        public string UIPanelSettings;
        public string SceneInfo;
        public AssetReference PlayerFactorySettings;
        public string ParticleInfo;
        public AssetReference InputServiceConfig;
        public AssetReference GameCamera;
        public AssetReference CanvasSettings;
        public string AudioSourceSettings;
        public AssetReference AudioSourcePrefab;
        public AssetReference AudioMixerSettings;
        public string AudioInfoConfig;
    }
}
