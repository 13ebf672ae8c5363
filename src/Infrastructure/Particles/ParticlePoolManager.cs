/*
 * Keeps one object pool of particle systems per partition and id pair. A pool is created prewarmed
 * from a prefab, handed out and taken back by its pair, and cleared and removed when its partition
 * is released. Instances are created under _container, activated when taken and deactivated when
 * returned.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Pool;

namespace Code.Infrastructure.Particles
{
    public class ParticlePool
    {
        /// <summary>
        /// Wraps the Unity pool so callers take and return particle systems without touching the
        /// pool type.
        /// </summary>
        public IObjectPool<ParticleSystem> Pool;

        public ParticleSystem Get() => Pool.Get();
        public void Release(ParticleSystem particleSystem) => Pool.Release(particleSystem);
    }

    public partial class ParticlePoolManager : IParticlePoolManagerForService, IParticlePoolManagerForFabric
    {
        public void CreatePoolOfParticles(ParticleInfo particleInfoConfig, ParticleSystem particleSystemPrefab)
        {
            // Add throws if a pool for this pair already exists, so each pair must be created only
            // once until it is deleted.
            _poolDictionary.Add(new ParticlePartitionIDPair(particleInfoConfig.particlePartition, particleInfoConfig.particleId),
                new ParticlePool
                {
                    Pool = new ObjectPool<ParticleSystem>(() => GenerateParticleFromPool(particleSystemPrefab),
                        ps => ps.gameObject.SetActive(true), ps => ps.gameObject.SetActive(false),
                        actionOnDestroy: ps => Object.Destroy(ps.gameObject))
                });
            // The pool starts with CountInPool instances ready.
            var ready = new List<ParticleSystem>();
            // All instances are taken before any is returned. Returning each one right away would
            // let the pool hand the same instance back every time, so only one would ever be made.
            // With CountInPool 3, three are created and then all three are parked inactive.
            for (var i = 0; i < particleInfoConfig.CountInPool; i++)
                ready.Add(GetParticleSystem(particleInfoConfig.particlePartition, particleInfoConfig.particleId));
            ready.ForEach(ps => ReleaseParticleSystem(particleInfoConfig.particlePartition, particleInfoConfig.particleId, ps));
            return;

            ParticleSystem GenerateParticleFromPool(ParticleSystem particle) => Object.Instantiate(particle, _container);
        }

        public void DeletePoolOfParticles(ParticlePartition partition, int id)
        {
            // Clear runs the destroy action on the inactive instances the pool holds. Instances
            // still out are handled by ReleaseParticleSystem when they come back.
            _poolDictionary[new ParticlePartitionIDPair(partition, id)].Pool.Clear();
            _poolDictionary.Remove(new ParticlePartitionIDPair(partition, id));
        }

        public ParticleSystem GetParticleSystem(ParticlePartition partition, int id)
        {
            return _poolDictionary[new ParticlePartitionIDPair(partition, id)].Get();
        }

        public void ReleaseParticleSystem(ParticlePartition partition, int id, ParticleSystem particleSystem)
        {
            // A pool deleted while this particle system was out no longer takes it back.
            if (_poolDictionary.TryGetValue(new ParticlePartitionIDPair(partition, id), out var pool))
                pool.Release(particleSystem);
            else
                Object.Destroy(particleSystem.gameObject);
        }
    }
}
