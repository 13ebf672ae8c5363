/*
 * ParticlePoolManager's state: pools by partition and id pair, and a ParticlePools parent object
 * made in the constructor.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Code.Infrastructure.Particles
{
    public partial class ParticlePoolManager
    {
        private readonly Dictionary<ParticlePartitionIDPair, ParticlePool> _poolDictionary = new();
        private readonly Transform _container;

        public ParticlePoolManager()
        {
            _container = new GameObject("ParticlePools").transform;
            // DontDestroyOnLoad keeps this object, and anything under it, alive across scene
            // loads.
            Object.DontDestroyOnLoad(_container.gameObject);
        }
    }
}
