/*
 * Keeps the volume loaded for each VolumeId: loads it through the volume factory and releases it
 * on removal.
 */
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using Reflex.Core;

namespace Code.Infrastructure.Volume
{
    public class VolumeService : IVolumeService
    {
        private readonly IVolumeFactory _volumeFactory;
        private readonly Dictionary<VolumeId, UnityEngine.Rendering.Volume> _volumes = new();

        public VolumeService(Container container) => _volumeFactory = container.Resolve<IVolumeFactory>();

        public async UniTask LoadVolume(VolumeId volumeId) =>
            _volumes[volumeId] = await _volumeFactory.LoadVolume(volumeId);

        public void RemoveVolume(VolumeId volumeId)
        {
            _volumeFactory.ReleaseVolume(_volumes[volumeId]);
            _volumes.Remove(volumeId);
        }
    }
}
