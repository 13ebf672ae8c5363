/*
 * Startup step for the input service that loads its configs asynchronously.
 */
using Cysharp.Threading.Tasks;

namespace Code.Infrastructure.Input
{
    public interface IInputServiceInitializer
    {
        UniTask LoadConfigs();
    }
}
