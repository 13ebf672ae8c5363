/*
 * Creates a post-processing Volume from its ID, optionally under a transform, and releases a
 * created one.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.Rendering;

namespace Code.Infrastructure.Volume
{
    public interface IVolumeFactory
    {
        UniTask<UnityEngine.Rendering.Volume> LoadVolume(VolumeId volumeId, Transform transform = null);

        void ReleaseVolume(UnityEngine.Rendering.Volume volume);
    }
}
