/*
 * Startup step for the audio factory that loads its configs asynchronously.
 */
using Cysharp.Threading.Tasks;

namespace Code.Infrastructure.Audio
{
    public interface IAudioFactoryInitializer
    {
        UniTask LoadConfigs();
    }
}
