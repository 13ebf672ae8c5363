/*
 * Pool access used while loading: builds a pool from a config and a prefab, and deletes a pool by
 * partition and id.
 */
using UnityEngine;

namespace Code.Infrastructure.Particles
{
    public interface IParticlePoolManagerForFabric
    {
        void CreatePoolOfParticles(ParticleInfo particleInfoConfig, ParticleSystem particleSystemPrefab);
        void DeletePoolOfParticles(ParticlePartition partition, int id);
    }
}
