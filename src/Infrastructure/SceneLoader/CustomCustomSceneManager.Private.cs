/*
 * Holds the scene manager's private state and helpers: services resolved from the root container,
 * a child container for each scene, and the saved SceneInfo list in ProgressConfig. Each scene's
 * container is built from the installers on that scene's root objects. It is stored under the
 * SceneId parsed from the scene's name. The nested SceneAssetLoader reads ProgressConfig to find
 * the Addressables scene asset for an id. It keeps each loaded SceneInstance so that id can be
 * unloaded later, so ProgressConfig must be set before any scene load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Code.Infrastructure.Configs;
using Cysharp.Threading.Tasks;
using Reflex.Core;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.ResourceProviders;
using UnityEngine.SceneManagement;

namespace Code.Infrastructure.SceneLoader
{
    public partial class CustomCustomSceneManager
    {
        private readonly Container _container;
        private readonly IConfigLocator _configLocator;
        private readonly SaveFileService _fileManager;
        private readonly SceneAssetLoader _loader;

        /// <summary>The SceneInfos: which scene asset each SceneId loads.</summary>
        public IList<SceneInfo> ProgressConfig { get; private set; }

        public CustomCustomSceneManager(Container container)
        {
            _container = container;
            _configLocator = container.Resolve<IConfigLocator>();
            _fileManager = container.Resolve<SaveFileService>();
            _loader = new SceneAssetLoader(this);
        }

        /// <summary>
        /// Builds the scene's container: the root container as parent unless overrideParent sets
        /// another, the installers on the scene's root objects, then extraInstall. The scene's name
        /// is its SceneId.
        /// </summary>
        private void ConstructSceneContext(Scene scene, Action<Scene, ContainerBuilder> extraInstall,
            Action<Scene, ContainerBuilder> overrideParent)
        {
            var builder = new ContainerBuilder().SetParent(_container);
            // Runs after SetParent, so a parent set here replaces the root container. extraInstall
            // runs after the scene's installers, so its bindings are added last.
            overrideParent?.Invoke(scene, builder);
            foreach (var installer in scene.GetRootGameObjects().SelectMany(root => root.GetComponents<IInstaller>()))
                installer.InstallBindings(builder);
            extraInstall?.Invoke(scene, builder);

            var container = builder.Build();
            container.Scene = scene;
            // Enum.Parse throws ArgumentException when the scene's name is not a SceneId member
            // name, so every scene built here must be named after its id.
            ScenesContainers[(SceneId)Enum.Parse(typeof(SceneId), scene.name)] = container;
        }

        private async UniTask LoadPlayerProgressFromStorage(CancellationToken token) =>
            ProgressConfig = (await _fileManager.Load<PlayerProgressState>(PlayerProgressState.FullPath, token)).SceneInfos;

        /// <summary>Loads and unloads the scene asset that a SceneId's SceneInfo names.</summary>
        private class SceneAssetLoader
        {
            private readonly CustomCustomSceneManager _manager;
            private readonly Dictionary<SceneId, SceneInstance> _loaded = new();

            public SceneAssetLoader(CustomCustomSceneManager manager) => _manager = manager;

            public async UniTask<SceneInstance> LoadSceneAsync(SceneId id, LoadSceneMode loadMode, bool setActive)
            {
                // Throws InvalidOperationException when no SceneInfo has the id, and
                // ArgumentNullException while ProgressConfig is still null.
                var sceneInfo = _manager.ProgressConfig.First(info => info.SceneId == id);
                return _loaded[id] = await Addressables.LoadSceneAsync(sceneInfo.SceneAsset, loadMode, setActive).ToUniTask();
            }

            public async UniTask UnloadSceneAsync(SceneId id)
            {
                // Throws KeyNotFoundException for an id not loaded through this loader; the entry
                // is removed only after the unload has finished.
                await Addressables.UnloadSceneAsync(_loaded[id]).ToUniTask();
                _loaded.Remove(id);
            }
        }
    }
}
