/*
 * Playback contract in which sounds are addressed by partition and id, routed to a mixer group,
 * and played once or repeatedly, either at a world position or under a parent transform. Repeating
 * playback can be stopped per sound. Mixer parameters and group volumes change over a given time,
 * with an optional completion callback and cancellation source.
 */
using Cysharp.Threading.Tasks;
using System;
using System.Threading;
using UnityEngine;

namespace Code.Infrastructure.Audio
{
    public interface IAudioService
    {
        /// <summary>
        /// Position defaults to the world origin and sourceType to NoBlend; a null audioSource
        /// leaves the choice of source to the implementation.
        /// </summary>
        UniTaskVoid PlayOneShot(AudioPartition groupPartition, int id, AudioGroupType audioGroupType, Vector3 position = default, AudioSourceType sourceType = AudioSourceType.NoBlend, 
            AudioSource audioSource = null, bool isLOD = false);

        UniTaskVoid PlayRepeatedly(AudioPartition groupPartition, int id, AudioGroupType audioGroupType, Vector3 position = default, AudioSourceType sourceType = AudioSourceType.NoBlend,
            AudioSource audioSource = null, CancellationTokenSource cancellationTokenSource = default);

        /// <summary>
        /// CancelMusic and ReleaseCancellationSource take the same partition and id pair that
        /// started playback.
        /// </summary>
        void CancelMusic(AudioPartition groupPartition, int id);

        void ReleaseCancellationSource(AudioPartition groupPartition, int id);

        UniTask ApplyParameter(string effectName, float value, float time, Action callback = null,
            CancellationTokenSource cts = default);

        UniTask ChangeGroupVolume(AudioGroupType groupType, float value, float time, Action callback = null,
            CancellationTokenSource cts = default);

        void SetAudioListener(AudioListener listener);
        
        UniTaskVoid PlayRepeatedly(AudioPartition groupPartition, int id, AudioGroupType audioGroupType, Transform parent, AudioSourceType sourceType = AudioSourceType.NoBlend, AudioSource audioSource = null, CancellationTokenSource cancellationTokenSource = null);
        UniTaskVoid PlayOneShot(AudioPartition groupPartition, int id, AudioGroupType audioGroupType, Transform parent, AudioSourceType sourceType = AudioSourceType.NoBlend, AudioSource audioSource = null);
    }
}
