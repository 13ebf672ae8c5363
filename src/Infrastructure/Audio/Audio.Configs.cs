/*
 * Defines three ScriptableObject configs, each creatable from the Configs/Audio asset menu. Each
 * exposes its own serialized reference kind through the shared AudioInfoConfig.Reference property,
 * so callers treat LOD-ed, single and random clips alike.
 */
using UnityEngine;

namespace Code.Infrastructure.Audio
{
    [CreateAssetMenu(fileName = "AudioInfoLODed", menuName = "Configs/Audio/AudioInfoLODed")]
    public class AudioInfoLODedConfig : AudioInfoConfig
    {
        public AudioReferenceLODed reference;
        
        /// <summary>
        /// Returns the typed field upcast to the base reference type.
        /// </summary>
        public override AudioReference Reference => reference;
    }
    
    [CreateAssetMenu(fileName = "AudioInfoSingle", menuName = "Configs/Audio/AudioInfoSingle")]
    public class AudioInfoSingleConfig : AudioInfoConfig
    {
        public AudioReferenceSingle reference;
        
        public override AudioReference Reference => reference;
    }
    
    [CreateAssetMenu(fileName = "AudioInfoRandom", menuName = "Configs/Audio/AudioInfoRandom")]
    public class AudioInfoRandomConfig : AudioInfoConfig
    {
        public AudioReferenceRandom reference;
        
        public override AudioReference Reference => reference;
    }
}
