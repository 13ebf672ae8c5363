/*
 * Abstract config for one sound, giving its partition, its id and a subclass-provided
 * AudioReference; partition and id match the two keys of IAudioFactory.ReferenceDictionary.
 * Group is the mixer group it plays through.
 */
using Code.Infrastructure.Generators;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Audio;

namespace Code.Infrastructure.Audio
{
    [Config("Configs/Audio/AudioInfo", true, true)]
    public abstract class AudioInfoConfig : ScriptableObject
    {
        public AudioPartition GroupPartition;
        public int id;
        public AudioMixerGroup Group;
        public abstract AudioReference Reference { get; }
    }
}
