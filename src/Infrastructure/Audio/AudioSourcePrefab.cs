/*
 * Non-multiple config asset holding an Addressables reference to an audio source prefab;
 * ConfigReferences points to it through its AudioSourcePrefab field.
 */
using Code.Infrastructure.Configs;
using Code.Infrastructure.Generators;
using UnityEngine;
using UnityEngine.AddressableAssets;

namespace Code.Infrastructure.Audio
{
    [CreateAssetMenu(fileName = "AudioSourcePrefab", menuName = "Configs/Audio/AudioSourcePrefab")]
    [Config("Configs/Audio/AudioSourcePrefab", default)]
    public class AudioSourcePrefab: ScriptableObject
    {
        public AssetReference sourcePrefab;
    }
}
