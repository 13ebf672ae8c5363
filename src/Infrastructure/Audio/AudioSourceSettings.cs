/*
 * Config that pairs an AudioSourceType with a spatial blend value, which Unity reads from 0 for
 * fully 2D to 1 for fully 3D, with the pool's capacity for that type and how many sources it starts
 * with.
 */
using Code.Infrastructure.Generators;
using UnityEngine;
using UnityEngine.AddressableAssets;

namespace Code.Infrastructure.Audio
{
    [CreateAssetMenu(fileName = "AudioSourceSettings", menuName = "Configs/Audio/AudioSourceSettings")]
    [Config("Configs/Audio/AudioSourceSettings", true)]
    public class AudioSourceSettings : ScriptableObject
    {
        public float spatialBlend;
        public AudioSourceType sourceType;
        public int Capacity;
        public int FillValue;
    }
}
