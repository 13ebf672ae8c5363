/*
 * Value key that pairs a particle partition with an id. Equality compares both fields and the hash
 * combines them, so pairs built from the same values find the same dictionary entry.
 */
using System;
using UnityEngine;

namespace Code.Infrastructure.Particles
{
    [System.Serializable]
    public struct ParticlePartitionIDPair : IEquatable<ParticlePartitionIDPair>
    {
        public ParticlePartition ParticlePartition;
        public int ID;

        public ParticlePartitionIDPair(ParticlePartition particlePartition, int id)
        {
            ParticlePartition = particlePartition;
            ID = id;
        }

        public bool Equals(ParticlePartitionIDPair other) =>
            ParticlePartition == other.ParticlePartition && ID == other.ID;

        public override bool Equals(object obj)
        {
            // Comparisons through object, such as boxed values, go through this override and reach
            // the typed Equals.
            return obj is ParticlePartitionIDPair other && Equals(other);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(ParticlePartition, ID);
        }
    }
}
