using System.Threading;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace Code.Infrastructure.Particles
{
    public partial class ParticleService : IParticleService
    {
        /// <summary>
        /// Fire-and-forget: takes a system from the pool, places it, emits a fixed burst and
        /// returns the system once IsAlive is false.
        /// </summary>
        public async UniTaskVoid EmitOneShot(ParticlePartitionIDPair pair, int particleCount, Vector3 position,
            Quaternion rotation)
        {
            var particleSystem =
                _particlePoolManager.GetParticleSystem(pair.ParticlePartition, pair.ID);
            
            particleSystem.transform.position = position;
            particleSystem.transform.rotation = rotation;
            
            particleSystem.Emit(particleCount);
            // IsAlive is polled each frame, so the system stays out of the pool until the emitted
            // particles are gone.
            await UniTask.WaitWhile(() => particleSystem.IsAlive());

            _particlePoolManager.ReleaseParticleSystem(pair.ParticlePartition, pair.ID, particleSystem);
        }

        /// <summary>
        /// Plays a pooled system at the given pose and keeps it out of the pool while the token is
        /// uncancelled.
        /// </summary>
        public async UniTaskVoid EmitTillCancelled(ParticlePartitionIDPair pair, CancellationToken token, Vector3 position, Quaternion rotation)
        {
            var particleSystem =
                _particlePoolManager.GetParticleSystem(pair.ParticlePartition, pair.ID);
            
            particleSystem.transform.position = position;
            particleSystem.transform.rotation = rotation;
            particleSystem.Play();
            
            // The stop and release below run only after the token is cancelled. A token that is
            // never cancelled keeps the system playing and out of the pool.
            await UniTask.WaitUntilCanceled(token);

            particleSystem.Stop();
            _particlePoolManager.ReleaseParticleSystem(pair.ParticlePartition, pair.ID, particleSystem);
        }
    }
}
