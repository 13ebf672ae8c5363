/*
 * Startup step for the scene manager that loads its configs asynchronously.
 */
using Cysharp.Threading.Tasks;

namespace Code.Infrastructure.SceneLoader
{
    public interface ICustomSceneManagerInitializer
    {
        UniTask LoadConfigs();
    }
}
