/*
 * ParticleService sees the shared pool manager only through its service-side contract, resolved
 * once at construction.
 */
using Reflex.Core;

namespace Code.Infrastructure.Particles
{
    public partial class ParticleService
    {
        private readonly IParticlePoolManagerForService _particlePoolManager;

        public ParticleService(Container container) =>
            _particlePoolManager = container.Resolve<IParticlePoolManagerForService>();
    }
}
