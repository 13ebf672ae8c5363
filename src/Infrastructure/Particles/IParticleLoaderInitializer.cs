/*
 * Startup step for the particle loader that loads its configs asynchronously.
 */
using Cysharp.Threading.Tasks;

namespace Code.Infrastructure.Particles
{
    public interface IParticleLoaderInitializer
    {
        UniTask LoadConfigs();
    }
}
