/*
 * Startup step for the audio source pool that loads its configs asynchronously.
 */
using Cysharp.Threading.Tasks;

namespace Code.Infrastructure.Audio
{
    public interface IAudioSourcePoolInitializer
    {
        UniTask LoadConfigs();
    }
}
