/*
 * Startup step for the audio service that loads the mixer asset asynchronously.
 */
using Cysharp.Threading.Tasks;

namespace Code.Infrastructure.Audio
{
    public interface IAudioServiceInitializer
    {
        UniTask LoadMixerAsset();
    }
}
