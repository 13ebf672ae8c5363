/*
 * Value key that pairs an audio partition with an id. Equality and hashing use both fields, so it
 * can key dictionaries such as AudioService's cancellation-source map.
 */
using System;

namespace Code.Infrastructure.Audio
{
    public struct AudioPartitionIdPair : IEquatable<AudioPartitionIdPair>
    {
        public AudioPartition AudioPartition;
        public int ID;

        public AudioPartitionIdPair(AudioPartition audioPartition, int id)
        {
            AudioPartition = audioPartition;
            ID = id;
        }

        public bool Equals(AudioPartitionIdPair other)
            => AudioPartition == other.AudioPartition &&
               ID == other.ID;

        /// <summary>
        /// Boxed comparisons fall through to the typed Equals; any other object type gives false.
        /// </summary>
        public override bool Equals(object obj) => obj is AudioPartitionIdPair audioPartitionKeyPair && Equals(audioPartitionKeyPair);

        public override int GetHashCode() => HashCode.Combine(AudioPartition, ID);
    }
}
