/*
 * Pool access used at play time: takes a particle system by partition and id, then returns that
 * instance under the same key.
 */
using UnityEngine;

namespace Code.Infrastructure.Particles
{
    public interface IParticlePoolManagerForService
    {
        ParticleSystem GetParticleSystem(ParticlePartition partition, int id);
        void ReleaseParticleSystem(ParticlePartition partition, int id, ParticleSystem particleSystem);
    }
}
