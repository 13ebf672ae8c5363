/*
 * Audio reference registry keyed first by partition and then by id; clips are loaded and unloaded
 * a whole partition at a time.
 */
using Cysharp.Threading.Tasks;
using System.Collections.Generic;

namespace Code.Infrastructure.Audio
{
    public interface IAudioFactory
    {
        Dictionary<AudioPartition, Dictionary<int, AudioReference>> ReferenceDictionary { get; }
        void UnloadAudioClips(AudioPartition groupPartition);
        UniTask LoadAudioClips(AudioPartition groupPartition);
    }
}
