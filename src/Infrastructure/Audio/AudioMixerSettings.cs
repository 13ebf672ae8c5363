/*
 * Non-multiple config asset holding the AudioMixer; ConfigReferences reaches it through its
 * AudioMixerSettings asset reference.
 */
using Code.Infrastructure.Configs;
using Code.Infrastructure.Generators;
using UnityEngine;
using UnityEngine.Audio;

namespace Code.Infrastructure.Audio
{
    [CreateAssetMenu(fileName = "AudioMixerSettings", menuName = "Configs/Audio/AudioMixer")]
    [Config("Configs/Audio/AudioMixer", default)]
    public class AudioMixerSettings : ScriptableObject
    {
        public AudioMixer mixerAsset;
    }
}
