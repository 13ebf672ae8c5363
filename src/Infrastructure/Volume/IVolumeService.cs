/*
 * Adds or removes a post-processing volume by ID without returning the instance.
 */
using Cysharp.Threading.Tasks;

namespace Code.Infrastructure.Volume
{
    public interface IVolumeService
    {
        UniTask LoadVolume(VolumeId volumeId);

        void RemoveVolume(VolumeId volumeId);
    }
}
