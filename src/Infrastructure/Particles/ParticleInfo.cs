/*
 * Particle config that may exist in many copies, holding the Addressables particle system asset,
 * its id and partition, the instance count for its pool, and a combined partition and id pair. The
 * pair and the separate id and partition fields are independent, so nothing here keeps them equal.
 */
using Code.Infrastructure.Configs;
using Code.Infrastructure.Generators;
using UnityEngine;
using UnityEngine.AddressableAssets;

namespace Code.Infrastructure.Particles
{
    [CreateAssetMenu(fileName = "ParticleInfo", menuName = "Configs/Particles/ParticleInfo")]
    [Config("Configs/Particles/ParticleInfo", true)]
    public class ParticleInfo : ScriptableObject
    {
        public AssetReference particleSystem;
        public int particleId;
        public ParticlePartition particlePartition;
        public int CountInPool;
        public ParticlePartitionIDPair PartitionIDPair;
    }
}
