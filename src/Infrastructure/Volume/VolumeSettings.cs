/*
 * Volume config that may exist in many copies, holding the prefab to load, its VolumeId, and a
 * doNotDestroyOnLoad flag that defaults to false.
 */
using Code.Infrastructure.Configs;
using Code.Infrastructure.Generators;
using UnityEngine;
using UnityEngine.AddressableAssets;

namespace Code.Infrastructure.Volume
{
    [CreateAssetMenu(fileName = "VolumeSettings", menuName = "Configs/PostProcessing/VolumeSetting")]
    [Config("Configs/PostProcessing/VolumeSetting", true)]
    public class VolumeSettings : ScriptableObject
    {
        public AssetReference prefab;
        public VolumeId id;
        public bool doNotDestroyOnLoad = false;
    }
}
