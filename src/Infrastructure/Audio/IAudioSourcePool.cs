/*
 * Pool of AudioSources handed out by AudioSourceType; each source taken is handed back through
 * ReleaseSource.
 */
using UnityEngine;

namespace Code.Infrastructure.Audio
{
    public interface IAudioSourcePool
    {
        AudioSource GetSource(AudioSourceType sourceType);
        void ReleaseSource(AudioSource source);
    }
}
