/*
 * Loads and unloads scenes by SceneId. A load can also make the scene active and take
 * extra-install and parent-override callbacks, each given the scene and a Reflex ContainerBuilder.
 */
using Cysharp.Threading.Tasks;
using Reflex.Core;
using System;
using UnityEngine.SceneManagement;

namespace Code.Infrastructure.SceneLoader
{
    public interface ISceneLoader
    {
        UniTask LoadSceneAsync(SceneId id, LoadSceneMode loadMode,
            bool setActive, Action<Scene, ContainerBuilder> extraInstall = null, Action<Scene, ContainerBuilder> overrideParent = null);

        Scene GetScene(SceneId id);
        UniTask UnloadSceneAsync(SceneId id);
    }
}
