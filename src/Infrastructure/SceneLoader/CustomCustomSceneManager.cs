/*
 * Loads and unloads scenes through _loader and keeps one Reflex container per loaded scene in an
 * observable dictionary keyed by SceneId. Loading builds the scene's container through
 * ConstructSceneContext with optional install hooks. Unloading disposes and removes the container
 * before the scene itself is unloaded. LoadConfigs fills progress data from saved state when the
 * file exists, and from labelled SceneInfo configs otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Code.Infrastructure.ErrorHandling;
using Cysharp.Threading.Tasks;
using ObservableCollections;
using Reflex.Core;
using UnityEngine.ResourceManagement.ResourceProviders;
using UnityEngine.SceneManagement;

namespace Code.Infrastructure.SceneLoader
{
    public partial class CustomCustomSceneManager: IDisposable, ISceneLoader, ISceneContainerManager, ICustomSceneManagerInitializer
    {
        public ObservableDictionary<SceneId, Container> ScenesContainers { get; } = new();
        
        
        public async UniTask LoadSceneAsync(SceneId id, LoadSceneMode loadMode, bool setActive,
            Action<Scene, ContainerBuilder> extraInstall = null,
            Action<Scene, ContainerBuilder> overrideParent = null)
        {
            var sceneInstance = await _loader.LoadSceneAsync(id, loadMode, setActive);
            var scene = sceneInstance.Scene;

            // extraInstall and overrideParent are passed through unchanged, and either may be
            // null.
            ConstructSceneContext(scene, extraInstall, overrideParent);
        }

        public Scene GetScene(SceneId id)
        {
            // Bootstrap and None report an error code and return a default Scene instead of
            // reading the dictionary.
            if (id == SceneId.Bootstrap || id == SceneId.None)
            {
                ErrorProcessingService.SetError(ErrorCode.NonExistingsceneId);
                return default;
            }

            // Any other id must already have a container, which means it was loaded through
            // LoadSceneAsync.
            return ScenesContainers[id].Scene;
        }

        public async UniTask UnloadSceneAsync(SceneId id)
        {
            // The container is disposed and dropped from ScenesContainers before the scene unload
            // is awaited, so observers see the removal first.
            ScenesContainers[id].Dispose();
            ScenesContainers.Remove(id);
            await _loader.UnloadSceneAsync(id);
        }

        public async UniTask LoadConfigs()
        {
               var dataExists = await _fileManager.Exists(PlayerProgressState.FullPath);
               if (dataExists)
               {
                   await LoadPlayerProgressFromStorage(System.Threading.CancellationToken.None);
               }
               else
                    ProgressConfig = await _configLocator.TryGetManyConfigAssetReferences<SceneInfo>().LoadManyAssetsWithLabel<SceneInfo>();
        }

        public void Dispose()
        {
            // Entries are copied to an array first, so the loop can remove items from
            // ScenesContainers while it iterates over the copy.
            var dispose = ScenesContainers.ToArray();
            foreach (var (key, value) in dispose)
            {
                value.Dispose();
                ScenesContainers.Remove(key);
            }
        }
    }
}
