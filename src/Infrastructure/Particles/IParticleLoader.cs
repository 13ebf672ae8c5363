/*
 * Loads and releases particle systems one partition at a time, with Dispose for teardown.
 */
using Cysharp.Threading.Tasks;

namespace Code.Infrastructure.Particles
{
    public interface IParticleLoader
    {
        UniTask LoadParticleSystems(ParticlePartition partition);
        void ReleaseParticles(ParticlePartition partition);
        void Dispose();
    }
}
