/*
 * Startup step for the volume factory that loads its configs asynchronously.
 */
using Cysharp.Threading.Tasks;

namespace Code.Infrastructure.Volume
{
    public interface IVolumeFactoryInitializer
    {
        UniTask LoadConfigs();
    }
}
